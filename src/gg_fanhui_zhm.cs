/*
 * Returns from the ad page to zhujiemian on click or 0.2 seconds after Escape. It destroys the
 * article items under tuwenhunpai_gg except wenzi1, then hides gg_ye. Only the Escape path asks
 * sangegg to reload banners.
 */
using UnityEngine;
using System.Collections;

public class gg_fanhui_zhm : MonoBehaviour {
	public GameObject gg_ye;
	public GameObject zhujiemian;
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			StartCoroutine(tuichu());
		}
	}
	void OnClick () {
		zhujiemian.SetActive(true);
		//三个图片
		GameObject sp_list = GameObject.Find("sangegg");
		if(sp_list!=null){
		}
		//图片文字混排
		GameObject sp_list2 = GameObject.Find("tuwenhunpai_gg");
		// More than one child means items other than wenzi1 exist. Destroy takes effect at the end
		// of the frame, so childCount and the indices stay stable through the loop.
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
		GameObject aaaaa = GameObject.Find("sangegg");
		if(aaaaa!=null){
			// Reaches gaogao_jizai_tupian.jiazai_gg_Pic, which makes dao_guanggao refresh.
			GameObject.Find("sangegg").SendMessage("jiazai_gg_Pic");
		}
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
