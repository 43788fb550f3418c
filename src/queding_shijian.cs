/*
 * Confirm button for the pickup time. When both day and time are non-blank (set by the day and
 * time option handlers), it writes "day time" into xianshi in black and closes the picker.
 * Otherwise it shows the tishi hint.
 */
using UnityEngine;

public class queding_shijian : MonoBehaviour
{
    public string day;
    public string time;
    public GameObject tishi;
    public GameObject xuanshi;
    public UILabel xianshi;
	// Use this for initialization
	void Start () {
	
	}
	void OnClick() {
        // Whitespace-only values count as not chosen.
        if (day.Trim() != string.Empty && time.Trim() != string.Empty)
        { 
        xianshi.text = day +" "+ time; 
        xianshi.color = Color.black;
        xuanshi.SetActive(false);
        }
        else {
            tishi.SetActive(true);
        }
    }
}
