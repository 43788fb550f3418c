/*
 * Closes the waimai panel and shows zhuye, either on click or 0.3 s after Escape. When sangegg
 * exists it also sets panduanwancheng on its dao_guanggao.
 */
using UnityEngine;
using System.Collections;

public class wm_return : MonoBehaviour {
	public GameObject waimai;
	public GameObject zhuye;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is down, so holding it starts several tuichu; the
		// first to finish stops the rest with StopAllCoroutines.
		if (Input.GetKey(KeyCode.Escape)){
			StartCoroutine(tuichu());
		}
	}

	void OnClick(){
		zhuye.SetActive (true);
		StopAllCoroutines ();
		GameObject gonggaoaa=GameObject.Find("sangegg");
		if(gonggaoaa!=null){
			dao_guanggao ccc=GameObject.Find("sangegg").GetComponent<dao_guanggao>();
			ccc.panduanwancheng=true;
		}
		waimai.SetActive (false);
	}

	IEnumerator tuichu(){
		yield return new WaitForSeconds(0.3f);
		zhuye.SetActive (true);
		StopAllCoroutines ();
		GameObject gonggaoaa=GameObject.Find("sangegg");
		if(gonggaoaa!=null){
			dao_guanggao ccc=GameObject.Find("sangegg").GetComponent<dao_guanggao>();
			ccc.panduanwancheng=true;
		}
		waimai.SetActive (false);
	}
}
