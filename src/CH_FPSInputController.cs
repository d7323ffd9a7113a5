using UnityEngine;

public class CH_FPSInputController : MonoBehaviour
{
    private CharacterMotor motor;
    private CH_GameManager gm;

    // Use this for initialization
    void Awake()
    {
        // Looked up by type name string. The result is null if no CharacterMotor is attached.
        motor = GetComponent("CharacterMotor") as CharacterMotor;
        gm = FindObjectOfType<CH_GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (gm.bIsPlayerDead || gm.bIsPistolDrawn || gm.bIsPlayerFrozen)
        {
            // Zeroing is needed rather than just returning, otherwise the motor keeps the last
            // direction.
            motor.inputMoveDirection = Vector3.zero;
            return;
        }

        // Get the input vector from kayboard or analog stick
        Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

        // For example, a stick at half tilt gives length 0.25 after squaring. Diagonal keys (1, 0,
        // 1) have length 1.41, clamped to 1 before squaring.
        if (directionVector != Vector3.zero)
        {
            // Get the length of the directon vector and then normalize it
            // Dividing by the length is cheaper than normalizing when we already have the length anyway
            float directionLength = directionVector.magnitude;
            directionVector = directionVector / directionLength;

            // Make sure the length is no bigger than 1
            directionLength = Mathf.Min(1, directionLength);

            // Make the input vector more sensitive towards the extremes and less sensitive in the middle
            // This makes it easier to control slow speeds when using analog sticks
            directionLength = directionLength * directionLength;

            // Multiply the normalized direction vector by the modified length
            directionVector = directionVector * directionLength;
        }

        // Apply the direction to the CharacterMotor
        motor.inputMoveDirection = transform.rotation * directionVector;
    }
}
