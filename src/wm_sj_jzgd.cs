/*
 * Marks the button as loading and sends jzgengduo to wm_sj_jzgd.
 */
using UnityEngine;

public class wm_sj_jzgd: MonoBehaviour {

	void OnClick() {
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel> ();
		jz_label.text = "正在加载……";
		GameObject.Find("wm_sj_jzgd").SendMessage("jzgengduo");
	}
}
