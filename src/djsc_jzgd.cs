/*
 * Labels the button as loading and asks jzgd_scshops to run jiazai_shops.
 */
using UnityEngine;

public class djsc_jzgd : MonoBehaviour
{
	void OnClick ()
	{
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel> ();
		jz_label.text = "正在加载……";
		GameObject.Find ("jzgd_scshops").SendMessage ("jiazai_shops");
	}
}
