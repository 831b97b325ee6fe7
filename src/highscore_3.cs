/*
 * At start, shows the best time saved under high3 in seconds; an unset key shows 0.
 */
using System;
using UnityEngine;
[Serializable]
public class highscore_3 : MonoBehaviour
{
    public UnityEngine.UI.Text txt;
    public virtual void Start()
    {
        txt.text = "best: " + PlayerPrefs.GetInt("high3") + " seconds";
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
