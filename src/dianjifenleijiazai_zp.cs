/*
 * On click, trims the ziji label's text into leixing, gives it as fenlei to the jiazai_zhaopin and
 * zp_jzgd components, resets zp_jzgd to page 2 and count 16, then sends zp_jz to jiazai_zp.
 */
using UnityEngine;

public class dianjifenleijiazai_zp : MonoBehaviour {
	public string leixing;
	public UILabel ziji;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		leixing = ziji.text.Trim();
		jiazai_zhaopin fenleijiazai = GameObject.Find ("jiazai_zp").GetComponent<jiazai_zhaopin> ();
		fenleijiazai.fenlei = leixing;
		zp_jzgd jzgd = GameObject.Find ("zp_jzgd").GetComponent<zp_jzgd> ();
		jzgd.fenlei=leixing;
		jzgd.page = 2;
		jzgd.count = 16;
		GameObject.Find("jiazai_zp").SendMessage("zp_jz");
	}
}
