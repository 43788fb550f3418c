using UnityEngine;

public class yhxxdjjzgd : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
	{	
	}
	void OnClick ()
	{
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel> ();
		jz_label.text = "正在加载……";
		// The caption stays as loading text after the click, because this script never restores
		// it.
		GameObject.Find ("jzgd_yhmsg").SendMessage ("jiazai");
	}
}
