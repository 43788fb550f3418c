/*
 * Returns from the cart list to the product detail page, on click and also, after a 0.2 s delay,
 * while Escape is held.
 */
using UnityEngine;
using System.Collections;

public class gwc_list_good_detaile : MonoBehaviour {

	public GameObject good_detail;
	public GameObject gwc_list;

	void OnClick ()
	{
		good_detail.SetActive(true);
		gwc_list.SetActive(false);
	
	}
	void Update () {

		if(Input.GetKey(KeyCode.Escape))
		{
			StartCoroutine(fanhui());
		}
	}
		IEnumerator fanhui()
	{
		yield return new WaitForSeconds(0.2f);		
		good_detail.SetActive(true);
		gwc_list.SetActive(false);
	}
}
