/*
 * Keeps a shared static score, loaded from the "board" key on start, saved back every frame and
 * wrapped into the range 1 to 8.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class truck_score : MonoBehaviour
{
    public GUIStyle customGuiStyle;
    [System.NonSerialized]
    public static int score;
    public Text txt;
    public int DelayTime;
    public string commascore;
	
    public truck_score()
    {
        DelayTime = 10;
        commascore = string.Format ("{0:#,###0}", score);
    }
	
    static truck_score()
    {
    }
	
    public virtual void OnGUI()
    {
		
    }
	
    public virtual void Start()
    {
        // The saved board, or 1 when none has been saved.
        score = PlayerPrefs.GetInt ("board", 1);
    }
	
    public virtual void Update()
    {
        PlayerPrefs.SetInt ("board", score);
        // Wrapping makes 0 become 8 and 9 become 1.
        if (score < 1) {
            score = 8;
        }
		
        if (score > 8) {
            score = 1;
        }
    }
}
