/*
 * Shows the time picker, hides the hint, then has the object named "Scroll View_day" run its
 * jiazaishijian method.
 */
using UnityEngine;


public class dakai_xunshijian : MonoBehaviour
{
    public GameObject dakaixunqushijian;
    public GameObject tishi;
    

	// Use this for initialization
	void Start () {
	
	}
    void OnClick() {
    dakaixunqushijian.SetActive(true);
    tishi.SetActive(false);
    GameObject.Find("Scroll View_day").SendMessage("jiazaishijian");
    }
}
