using UnityEngine;

public class zp_djjzgd : MonoBehaviour
{
	//点击
	void OnClick ()
	{
		// No second tap while the page loads; zp_jzgd frees the row again if the load fails.
		GetComponent<BoxCollider> ().enabled = false;
		// GetComponentInChildren also checks this object itself and returns the first UILabel
		// found.
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel> ();
		jz_label.text = "正在加载……";
		GameObject.Find ("zp_jzgd").SendMessage ("zp_jiazaimore");
	}

	// A load cut off by leaving the page leaves the row free again when the page comes back.
	void OnEnable ()
	{
		GetComponent<BoxCollider> ().enabled = true;
	}
}
