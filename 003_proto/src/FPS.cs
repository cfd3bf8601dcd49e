using UnityEngine;

[AddComponentMenu("Utility/FPS")]
public class FPS : MonoBehaviour
{
    // Update interval in seconds
    public float updateInterval = 0.5F;
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private int fps = 0; // Current FPS
    private float timeleft; // Left time for current interval

    void OnGUI()
    {
        GUILayout.Label(string.Format(" FPS: {0}", fps.ToString("f2")));
    }

    // Update is called once per frame
    void Update()
    {
        // timeleft starts at 0, so the first frame closes an interval immediately and shows that
        // single frame's rate.
        timeleft -= Time.deltaTime;
        // Sums per-frame rates scaled by timeScale, so the shown value is their mean over the
        // interval. At timeScale 0 it reads 0.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            float fp = (accum / (float)frames);
            // Truncated, so 59.8 shows as 59.
            fps = (int)fp;
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
