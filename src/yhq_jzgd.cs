using UnityEngine;

public class yhq_jzgd : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnClick ()
	{
		//按钮上显示
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel> ();
		jz_label.text = "正在加载……";
		// The receiver yhqsj_jzgd must be active, because inactive objects are invisible to Find.
		GameObject.Find ("yhqsj_jzgd").SendMessage ("jzgengduo");
	}
}
