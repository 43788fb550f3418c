/*
 * Marks the button as loading and sends sp_jzgd to dpsp_jzgd.
 */
using UnityEngine;

public class wmdpsp_jzgd : MonoBehaviour {

	void OnClick(){
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel>();
		jz_label.text = "正在加载……";
		GameObject.Find("dpsp_jzgd").SendMessage("sp_jzgd");
	}
}
