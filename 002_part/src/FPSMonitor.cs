/*
 * Shows the average frames per second over each updateInterval, plus the lowest average seen so
 * far, on screen. It persists across scene loads.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class FPSMonitor : MonoBehaviour
{
    public string holdFPSText = "";
    private float accum;
    private int frames;
    private float timeleft;
    /// <summary>
    /// Starts at 99, so the shown minimum stays at 99 until a lower average is recorded.
    /// </summary>
    public float minFPS = 99f;
    public float updateInterval = 0.5f;

    // Use this for initialization
    public virtual void Start()
    {
        DontDestroyOnLoad(transform.gameObject);
        timeleft = updateInterval;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Sums timeScale / deltaTime each frame, so the reading scales with time scale: at half
        // speed it halves, and at timeScale 0 it reads 0.
        accum += Time.timeScale / Time.deltaTime;
        frames++;
        if(timeleft <= 0.0)
        {
            // This is the mean of per-frame rates; for example, frames at 50 and 70 give 60.00.
            holdFPSText = RuntimeServices.op_Addition("", (accum / frames).ToString("f2"));
            if((double)(accum / frames) < (double)minFPS)
                minFPS = accum / frames;
            timeleft = updateInterval;
            accum = 0f;
            frames = 0;
        }
    }

    public virtual void OnGUI()
    {
        // Two full-width labels, placed at 10% and 20% of the screen height.
        GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.1f, Screen.width * 1, Screen.height * 0.1f), holdFPSText);
        GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.2f, Screen.width * 1, Screen.height * 0.1f), minFPS.ToString("f2"));
    }
}
