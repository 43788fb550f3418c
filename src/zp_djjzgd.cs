using UnityEngine;

public class zp_djjzgd : MonoBehaviour
{
	//点击
	void OnClick ()
	{
		// GetComponentInChildren also checks this object itself and returns the first UILabel
		// found.
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel> ();
		jz_label.text = "正在加载……";
		GameObject.Find ("zp_jzgd").SendMessage ("zp_jiazaimore");
	}
}
