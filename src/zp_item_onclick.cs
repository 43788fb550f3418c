/*
 * Holds one listing's text, filled in by the list loaders when its card is built. A tap copies
 * these values to the zplist_to_zpye component on "zplist_to_zpContent" and then sends it "ap_tz".
 */
using UnityEngine;

public class zp_item_onclick : MonoBehaviour {

	public string gongsi_name;
	public string zhiweiname;
	public string fulidaiyu;
	public string tiaojian;
	public string dizhi;
	public string zhiweimiaoshu;
	public string gongsijieshao;
	public string hangye;
	public string guimo;
	public string xinzi;
	public string tel;
	public string lianxiren;
	public string gongsixingzhi;
	public string zp_id;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		
		zplist_to_zpye a=GameObject.Find("zplist_to_zpContent").GetComponent<zplist_to_zpye>();
		//设定在下个页面要出现的信息
		a.gongsi_name=gongsi_name;
		a.zhiweiname=zhiweiname;
		a.fulidaiyu=fulidaiyu;
		a.tiaojian=tiaojian;
		a.dizhi=this.dizhi;
		a.zhiweimiaoshu=zhiweimiaoshu;
		a.gongsijieshao=gongsijieshao;
		a.hangye=hangye;
		a.guimo=guimo;
		a.xinzi=xinzi;
		a.tel=tel;
		a.lianxiren=lianxiren;
		a.gongsixingzhi=gongsixingzhi;
		
		// Sent after every field is assigned, so the receiver reads this card's values, not those
		// of an earlier tap.
		GameObject.Find("zplist_to_zpContent").SendMessage("ap_tz");
	}
}
