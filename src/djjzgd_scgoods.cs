using UnityEngine;

public class djjzgd_scgoods : MonoBehaviour
{
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnClick ()
	{
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel> ();
		jz_label.text = "正在加载……";
		// GameObject.Find only sees active objects, so jzgd_scgoods must be active here.
		GameObject.Find ("jzgd_scgoods").SendMessage ("jiazai_shops");
	}
}
