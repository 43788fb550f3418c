/*
 * Shows the community page, sends chushihua to the object named denglu, then hides the home page.
 */
using UnityEngine;

public class zhuye_shequ : MonoBehaviour {
    public GameObject zhuye;
    public GameObject shequ_zhuye;
    void OnClick()
    {
        shequ_zhuye.SetActive(true);
        GameObject.Find("denglu").SendMessage("chushihua");
        zhuye.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
