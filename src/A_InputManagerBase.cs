using UnityEngine;

public class A_InputManagerBase : MonoBehaviour
{
    //Last time escape button is pressed
    public static float fLastTimeEscapeButtonPressed;
    private static float fEscapeButtonLockTime = 0.2f;

    // Checks if escape button pressed and lock check for a small period
    public static bool IsEscapeButtonPressed()
    {
        // Uses real time, so the 0.2 s lock still runs while timeScale is 0 during pause. Presses
        // inside the lock are dropped.
        if (Time.realtimeSinceStartup - fLastTimeEscapeButtonPressed < fEscapeButtonLockTime)
        {
            return false;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            fLastTimeEscapeButtonPressed = Time.realtimeSinceStartup;
            return true;
        }

        return false;
    }
}
