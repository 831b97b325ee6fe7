/*
 * Shows the popup on start unless the "pro" key is 1; close hides it.
 */
using UnityEngine;

[System.Serializable]
public class PopupPanel : MonoBehaviour
{
		public GameObject PopupObject;
		
		public virtual void Start ()
		{
				// A missing key reads as 0, so the popup shows.
				if (PlayerPrefs.GetInt ("pro") == 0) {
						PopupObject.SetActive (true);
				}
				if (PlayerPrefs.GetInt ("pro") == 1) {
						PopupObject.SetActive (false);
				}
		}
		
		public virtual void close ()
		{
				PopupObject.SetActive (false);
		}
}
