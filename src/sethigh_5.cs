using System;
using UnityEngine;
[Serializable]
public class sethigh_5 : MonoBehaviour
{
    public UnityEngine.UI.Text txt;
    public virtual void OnEnable()
    {
        // Fewer seconds is better. An equal time keeps the stored best, and both branches show the
        // stored value. An unset best reads as int.MaxValue, so any time beats it.
        if (PlayerPrefs.GetInt("gametime") < PlayerPrefs.GetInt("high5", int.MaxValue))
        {
            PlayerPrefs.SetInt("high5", PlayerPrefs.GetInt("gametime"));
            txt.text = "best: " + PlayerPrefs.GetInt("high5") + " seconds";
        }
        else
            txt.text = "best: " + PlayerPrefs.GetInt("high5") + " seconds";
    }
    public virtual void Main()
    {
    }
}
