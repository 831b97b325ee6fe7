/*
 * Each frame, shows or hides seven ad slot objects from saved integer flags under the keys "2"
 * through "8", one key per slot. A stored 0 turns its slot on and a stored 1 turns it off; any
 * other value leaves the slot as it was. A key that was never saved reads as 0, so a slot stays
 * visible until something stores 1 for it.
 */
using System;
using UnityEngine;
[Serializable]
public class AdVisibility : MonoBehaviour
{
    public GameObject AdSlot2;
    public GameObject AdSlot3;
    public GameObject AdSlot4;
    public GameObject AdSlot5;
    public GameObject AdSlot6;
    public GameObject AdSlot7;
    public GameObject AdSlot8;
    public virtual void Update()
    {
        if (PlayerPrefs.GetInt("2") == 0)
            AdSlot2.SetActive(true);
        if (PlayerPrefs.GetInt("2") == 1)
            AdSlot2.SetActive(false);
        if (PlayerPrefs.GetInt("3") == 0)
            AdSlot3.SetActive(true);
        if (PlayerPrefs.GetInt("3") == 1)
            AdSlot3.SetActive(false);
        if (PlayerPrefs.GetInt("4") == 0)
            AdSlot4.SetActive(true);
        if (PlayerPrefs.GetInt("4") == 1)
            AdSlot4.SetActive(false);
        if (PlayerPrefs.GetInt("5") == 0)
            AdSlot5.SetActive(true);
        if (PlayerPrefs.GetInt("5") == 1)
            AdSlot5.SetActive(false);
        if (PlayerPrefs.GetInt("6") == 0)
            AdSlot6.SetActive(true);
        if (PlayerPrefs.GetInt("6") == 1)
            AdSlot6.SetActive(false);
        if (PlayerPrefs.GetInt("7") == 0)
            AdSlot7.SetActive(true);
        if (PlayerPrefs.GetInt("7") == 1)
            AdSlot7.SetActive(false);
        if (PlayerPrefs.GetInt("8") == 0)
            AdSlot8.SetActive(true);
        if (PlayerPrefs.GetInt("8") == 1)
            AdSlot8.SetActive(false);
    }
    public virtual void Main()
    {
    }
}
