/*
 * Leaves the shop for the home page, at once on click or 0.2 s after Escape. Both paths hide jzts,
 * show zhuye, set panduanwancheng on sangegg's dao_guanggao when found, and hide shangcheng.
 */
using UnityEngine;
using System.Collections;

public class shangcheng_zhuye : MonoBehaviour {


	public GameObject shangcheng;
	public GameObject zhuye;
	
	public GameObject jzts;	
	void OnClick(){
		jzts.SetActive(false);
		
		zhuye.SetActive(true);
		StopAllCoroutines();
		GameObject gg_jz = GameObject.Find("sangegg");
		// GameObject.Find returns null for a missing or inactive object, hence the check.
		if (gg_jz != null) {
			dao_guanggao gg = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
			gg.panduanwancheng = true;
		}
		shangcheng.SetActive(false);
	}
	
	void Update(){
		if(Input.GetKey(KeyCode.Escape)){
			StartCoroutine (fanhui ());
		}
	}
	IEnumerator fanhui(){
		jzts.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		
		zhuye.SetActive(true);
		// Stops other pending fanhui runs on this component; this run still finishes its remaining
		// lines because it does not yield again.
		StopAllCoroutines();
		GameObject gg_jz = GameObject.Find("sangegg");
		if (gg_jz != null) {
			dao_guanggao gg_jiazai = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
			gg_jiazai.panduanwancheng = true;
		}
		shangcheng.SetActive(false);
	}
}
