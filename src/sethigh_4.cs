using System;
using UnityEngine;
[Serializable]
public class sethigh_4 : MonoBehaviour
{
    public UnityEngine.UI.Text txt;
    public virtual void OnEnable()
    {
        // Fewer seconds is better. An equal time keeps the stored best, and both branches show the
        // stored value. An unset best reads as int.MaxValue, so any time beats it.
        if (PlayerPrefs.GetInt("gametime") < PlayerPrefs.GetInt("high4", int.MaxValue))
        {
            PlayerPrefs.SetInt("high4", PlayerPrefs.GetInt("gametime"));
            txt.text = "best: " + PlayerPrefs.GetInt("high4") + " seconds";
        }
        else
            txt.text = "best: " + PlayerPrefs.GetInt("high4") + " seconds";
    }
    public virtual void Main()
    {
    }
}
