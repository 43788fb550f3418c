/*
 * Leaves the coupon page for grzx on click or 0.2 seconds after Escape. It destroys every entry
 * under UIGrid_huodeyouhu and hides use_yhq.
 */
using UnityEngine;
using System.Collections;

public class yhq_fanhui : MonoBehaviour {
	public GameObject use_yhq;
	public GameObject grzx;
	
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			StartCoroutine(tuichu());
		}
	}
	void OnClick(){
		grzx.SetActive(true);
		GameObject youhuiquan_list = GameObject.Find("UIGrid_huodeyouhu");
		// Destroy is deferred to the end of the frame, so childCount and indices stay fixed during
		// the loop.
		if (youhuiquan_list.transform.childCount >0) {
			for(int i=0;i<youhuiquan_list.transform.childCount;i++){
				GameObject go = youhuiquan_list.transform.GetChild(i).gameObject;
				Destroy(go);
			}
		}
		use_yhq.SetActive(false);
	}
	IEnumerator tuichu(){
		yield return new WaitForSeconds(0.2f);
		grzx.SetActive(true);
		GameObject youhuiquan_list = GameObject.Find("UIGrid_huodeyouhu");
		if (youhuiquan_list.transform.childCount >0) {
			for(int i=0;i<youhuiquan_list.transform.childCount;i++){
				GameObject go = youhuiquan_list.transform.GetChild(i).gameObject;
				Destroy(go);
			}
		}
		use_yhq.SetActive (false);
	}
}
