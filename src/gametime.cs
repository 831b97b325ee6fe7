/*
 * Each time the object is enabled, shows the saved gametime value followed by "seconds".
 */
using System;
using UnityEngine;
[Serializable]
public class gametime : MonoBehaviour
{
    public UnityEngine.UI.Text txt;
    public virtual void OnEnable()
    {
        txt.text = PlayerPrefs.GetInt("gametime") + " seconds";
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
