/*
 * Hides search_list and shows zhaopin_list, at once on tap or 0.2 seconds later on Escape. Each
 * frame Escape stays held starts another delayed switch.
 */
using UnityEngine;
using System.Collections;

public class zp_search_zplist : MonoBehaviour {
	
	public GameObject search_list;
	public GameObject zhaopin_list;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			StartCoroutine(fanhui());						
		}
	}

	void OnClick(){
		zhaopin_list.SetActive(true);
		search_list.SetActive(false);
	}
	
	IEnumerator fanhui(){
		yield return new WaitForSeconds(0.2f);
		zhaopin_list.SetActive(true);
		search_list.SetActive(false);
	}
}
