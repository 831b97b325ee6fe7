/*
 * Adds each frame's elapsed time to Timer, shows it rounded on txt, and saves the whole seconds as
 * "gametime".
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GameTimer : MonoBehaviour
{
		public float Timer;
		public Text txt;
		
		public virtual void Start ()
		{
				PlayerPrefs.SetInt ("gametime", 0);
		}
		
		public virtual void Update ()
		{
				Timer += Time.deltaTime;
				txt.text = Timer.ToString ("N0");
				PlayerPrefs.SetInt ("gametime", (int)Timer);
		}
}
