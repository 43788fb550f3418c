/*
 * Returns from the cart to the goods list, at once on click or after 0.2 s when Escape is held.
 * Both paths show goodlist, send meiyoutujz to jzsc_goods and hide the cart.
 */
using UnityEngine;
using System.Collections;

public class gwc_goodslist : MonoBehaviour {
	public GameObject gwc;
	public GameObject goodlist;
	public gwc_goodslist(){}
	
	void OnClick(){
		goodlist.SetActive (true);
		GameObject.Find ("jzsc_goods").SendMessage ("meiyoutujz");
		gwc.SetActive(false);
	}
	
	void Update(){
		if(Input.GetKey(KeyCode.Escape)){
			StartCoroutine(fanhui());
		}
	}
	
	IEnumerator fanhui(){
		yield return new WaitForSeconds(0.2f);
		goodlist.SetActive (true);
		GameObject.Find ("jzsc_goods").SendMessage ("meiyoutujz");
		gwc.SetActive(false);
	}
}
