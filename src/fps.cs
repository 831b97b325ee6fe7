/*
 * Writes the average frames per second over each updateInterval into the attached GUIText, and
 * disables itself at start when there is none.
 */
using System;
using UnityEngine;
[Serializable]
public class fps : MonoBehaviour
{
    public virtual void Start()
    {
        if (!GetComponent<GUIText>())
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }
    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Scaling by timeScale keeps real frames per second: deltaTime 0.01 at scale 0.5 counts as
        // 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        if (timeleft <= 0)
        {
            // display two fractional digits (f2 format)
            GetComponent<GUIText>().text = (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }
    public float updateInterval = 0.5f;
    float accum;
    int frames;
    float timeleft;
    public virtual void Main()
    {
    }
}
