/*
 * Shows bangbang, has the "u_ID" object run huoqu, then hides zhuye.
 */
using UnityEngine;

public class zhuye_bangbang : MonoBehaviour {
	public GameObject zhuye;
	public GameObject bangbang;
	void OnClick(){
		bangbang.SetActive(true);
		GameObject.Find ("u_ID").SendMessage ("huoqu");
		zhuye.SetActive(false);
	}
}
