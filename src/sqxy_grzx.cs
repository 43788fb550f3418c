/*
 * Returns from xixe to grzx on click, or 0.2 s after Escape is detected.
 */
using UnityEngine;
using System.Collections;

public class sqxy_grzx : MonoBehaviour {
	public GameObject grzx,xixe;
	void OnClick () {

		grzx.SetActive(true);
		xixe.SetActive(false);
	}
	
	void Update () {
		// GetKey is true on every frame Escape is held, so each such frame starts another fanhui;
		// all do the same switch.
		if(Input.GetKey(KeyCode.Escape))
		{
			StartCoroutine(fanhui());	
		}
	}
	IEnumerator fanhui()
	{
		yield return new WaitForSeconds(0.2f);
		grzx.SetActive(true);
		xixe.SetActive(false);
	}
}
