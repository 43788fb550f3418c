/*
 * Returns from wodetiwe_list to bangbangye, at once on click or 0.2 seconds after Escape; holding
 * Escape starts one coroutine per frame.
 */
using UnityEngine;
using System.Collections;

public class wdtw_return : MonoBehaviour {
	
	public GameObject wodetiwe_list;
	public GameObject bangbangye;
	void Update () {
		if(Input.GetKey(KeyCode.Escape))
		{
			StartCoroutine(tuichu());
		}

	}
	void OnClick()
	{
		bangbangye.SetActive(true);
		wodetiwe_list.SetActive(false);
	}
	IEnumerator tuichu()
	{
		yield return new WaitForSeconds(0.2f);
		bangbangye.SetActive(true);
		wodetiwe_list.SetActive(false);
	}
}
