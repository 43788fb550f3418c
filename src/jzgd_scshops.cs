/*
 * Marks the button as loading and sends jiazai_shops to jzgd_scshops.
 */
using UnityEngine;

public class jzgd_scshops : MonoBehaviour {

	void OnClick(){
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel>();
		jz_label.text = "正在加载……";
		GameObject.Find("jzgd_scshops").SendMessage("jiazai_shops");
	}
}
