using UnityEngine;

public class dianji_tw_jzgd : MonoBehaviour {

	void OnClick()
	{
		// The label changes to "loading" until the pager destroys this button and creates a new
		// one.
		UILabel tishi = gameObject.GetComponentInChildren<UILabel>();
		tishi.text = "正在加载……";
		GameObject.Find("wdtw_jzgd").SendMessage("tw_jizagengduo");
	}
}
