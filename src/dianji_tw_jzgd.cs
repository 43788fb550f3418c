using UnityEngine;

public class dianji_tw_jzgd : MonoBehaviour {

	void OnClick()
	{
		// The label changes to "loading" until the pager destroys this button and creates a new
		// one. Meanwhile the button takes no second tap; the pager frees it again if the load fails.
		GetComponent<BoxCollider>().enabled = false;
		UILabel tishi = gameObject.GetComponentInChildren<UILabel>();
		tishi.text = "正在加载……";
		GameObject.Find("wdtw_jzgd").SendMessage("tw_jizagengduo");
	}

	// A load cut off by leaving the page leaves the button free again when the page comes back.
	void OnEnable()
	{
		GetComponent<BoxCollider>().enabled = true;
	}
}
