/*
 * Marks the button as loading and sends jiazaimore to jzgd_user_yhq.
 */
using UnityEngine;

public class yhquser_jzgd : MonoBehaviour {

	void OnClick(){
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel>();
		jz_label.text = "正在加载…";
		GameObject.Find("jzgd_user_yhq").SendMessage("jiazaimore");
	}
}
