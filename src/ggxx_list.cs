/*
 * Returns from the ad page to zhujiemian on click or 0.2 seconds after Escape. It destroys every
 * article item under tuwenhunpai_gg except wenzi1 and hides gg_ye.
 */
using UnityEngine;
using System.Collections;

public class ggxx_list : MonoBehaviour {
	public GameObject gg_ye;
	public GameObject zhujiemian;
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			StartCoroutine(tuichu());
		}
	}
	void OnClick () {
		zhujiemian.SetActive(true);

		GameObject sp_list2 = GameObject.Find("tuwenhunpai_gg");
		// Destroy is deferred to the end of the frame, so the loop's indices do not shift.
		if (sp_list2.transform.childCount >1) {
			for(int i=0;i<sp_list2.transform.childCount;i++){
				GameObject go = sp_list2.transform.GetChild(i).gameObject;
				if(go.name!="wenzi1"){
					Destroy(go);
				}
			}
		}
		gg_ye.SetActive(false);
	}
	IEnumerator tuichu(){
		yield return new WaitForSeconds(0.2f);
		zhujiemian.SetActive(true);
		GameObject aaa = GameObject.Find("tuwenhunpai_gg");
		if (aaa.transform.childCount >1) {
			for(int i=0;i<aaa.transform.childCount;i++){
				GameObject go = aaa.transform.GetChild(i).gameObject;
				if(go.name!="wenzi1"){
					Destroy(go);
				}
			}
		}
		gg_ye.SetActive(false);
	}
}
