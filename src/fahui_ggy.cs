/*
 * Goes back from the detail view to the ad page on click, or 0.2 seconds after Escape; GetKey is
 * true in every frame the key is held, so each such frame starts one more delayed switch.
 */
using UnityEngine;
using System.Collections;

public class fahui_ggy : MonoBehaviour {
	public GameObject gg_ye;//广告页
	public GameObject gg_detaile;//详细页
	void OnClick () {
		gg_ye.SetActive(true);
		gg_detaile.SetActive(false);
	}
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			StartCoroutine(fanhui());
		}
	}
	
	IEnumerator fanhui(){
		yield return new WaitForSeconds(0.2f);
		gg_ye.SetActive(true);
		gg_detaile.SetActive(false);
	}
}
