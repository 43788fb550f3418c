/*
 * Relays a clicked county button's name to the dizuxunze_wancheng on "dao_xuanzeqian", then has it
 * run wancheng.
 */
using UnityEngine;

public class dianji_xiqnqu_wancheng : MonoBehaviour {
	public string xianqu;//传递区县参数

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		dizuxunze_wancheng jiekou = GameObject.Find ("dao_xuanzeqian").GetComponent<dizuxunze_wancheng> ();
		// xian must be set before the message, because wancheng reads it immediately.
		jiekou.xian = xianqu;
		GameObject.Find ("dao_xuanzeqian").SendMessage("wancheng");
	}
}
