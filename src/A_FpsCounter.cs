using UnityEngine;

public class A_FpsCounter : MonoBehaviour
{
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    private GUIStyle gs;

    private string text;

    private float updateInterval = 0.10f;

    // Use this for initialization
    void Start()
    {
        gs = new GUIStyle();
        gs.normal.textColor = Color.white;
        gs.fontSize = 20;
        gs.alignment = TextAnchor.UpperCenter;
        timeleft = updateInterval;
        text = " ";
    }

    void OnGUI()
    {
        GUI.Label(new Rect(0, 20, Screen.width, 20), text, gs);
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds this frame's rate in game time, so with timeScale 0 the average reads 0.
        accum += Time.timeScale / Time.unscaledDeltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            // Averages the per-frame rates. For example, six frames of 1/60 s at timeScale 1 sum
            // to 360, giving 60.00. The horizontal input axis is appended after the rate.
            text = string.Format("{0:F2} FPS " + Input.GetAxis("Horizontal").ToString(), fps);
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
