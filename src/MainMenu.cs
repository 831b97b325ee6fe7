/*
 * Switches between a main menu panel and a level-select panel, and records the chosen level under
 * the "level" PlayerPrefs key. Each SelectLevelN method hides the level-select panel and activates
 * the load object. The burd object is shown with the menu and hidden during level selection.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
		public GameObject MenuPanel;
		public GameObject LevelSelectPanel;
		public GameObject load;
		public GameObject burd;
	
		public virtual void ShowLevelSelect ()
		{		
				MenuPanel.SetActive (false);					
				LevelSelectPanel.SetActive (true);
				// ReturnToMenu reverses these three steps exactly.
				burd.SetActive (false);
		}
	
		public virtual void ReturnToMenu ()
		{			
				LevelSelectPanel.SetActive (false);
				MenuPanel.SetActive (true);
				burd.SetActive (true);
		}
		
		public virtual void SelectLevel1 ()
		{		
				// SelectLevelN writes N (1 to 8) before load is activated, so code that runs when
				// load activates sees the new level.
				PlayerPrefs.SetInt ("level", 1);
				LevelSelectPanel.SetActive (false);
				// The menu panel stays hidden here, since ShowLevelSelect already turned it off.
				load.SetActive (true);
		}
		public virtual void SelectLevel2 ()
		{		
				PlayerPrefs.SetInt ("level", 2);
				LevelSelectPanel.SetActive (false);
				load.SetActive (true);
		}
		
		public virtual void SelectLevel3 ()
		{		
				PlayerPrefs.SetInt ("level", 3);
				LevelSelectPanel.SetActive (false);
				load.SetActive (true);
		}
		
		public virtual void SelectLevel4 ()
		{		
				PlayerPrefs.SetInt ("level", 4);
				LevelSelectPanel.SetActive (false);
				load.SetActive (true);
		}
		
		public virtual void SelectLevel5 ()
		{		
				PlayerPrefs.SetInt ("level", 5);
				LevelSelectPanel.SetActive (false);
				load.SetActive (true);
		}
		
		public virtual void SelectLevel6 ()
		{		
				PlayerPrefs.SetInt ("level", 6);
				LevelSelectPanel.SetActive (false);
				load.SetActive (true);
		}
		
		public virtual void SelectLevel7 ()
		{		
				PlayerPrefs.SetInt ("level", 7);
				LevelSelectPanel.SetActive (false);
				load.SetActive (true);
		}
		
		public virtual void SelectLevel8 ()
		{		
				PlayerPrefs.SetInt ("level", 8);
				LevelSelectPanel.SetActive (false);
				load.SetActive (true);
		}
}
