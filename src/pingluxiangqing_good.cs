/*
 * Switches from the review detail page back to the product page, at once on click or 0.2 s after
 * Update sees Escape held.
 */
using UnityEngine;
using System.Collections;

public class pingluxiangqing_good : MonoBehaviour {
	
	public GameObject plxq_ye;
	public GameObject good_ye;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick () {
		good_ye.SetActive(true);
		plxq_ye.SetActive(false);
	}
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			StartCoroutine(fanhui());
		}
	}
	IEnumerator fanhui(){
		yield return new WaitForSeconds(0.2f);
		good_ye.SetActive(true);
		plxq_ye.SetActive(false);
	}
}
