/*
 * Relay between the goods list and the detail page: good_onclick fills these fields and sends
 * chuandi, which shows the detail page, copies the ten fields into gwcxianshi on goodsdetail_show,
 * sends it xianshi and hides the list.
 */
using UnityEngine;

public class goodslist_detail : MonoBehaviour {
	public string goodid=null;
	public string shopid=null;
	public string classid=null;
	public string good_name=null;
	public string good_price=null;
	public string shop_transform_price=null;
	public string had_purch=null;
	public string pic_url=null;
	public string tixing=null;
	public string jianjie=null;
	public GameObject goodslist;
	public GameObject detaile_ye;
	// Use this for initialization
	void Start () {
	
	}
	void chuandi()
	{
		// Activated before the lookup so goodsdetail_show can be found if it sits in this page,
		// because GameObject.Find skips inactive objects.
		detaile_ye.SetActive(true);
		gwcxianshi sp=GameObject.Find("goodsdetail_show").GetComponent<gwcxianshi>();
		sp.goodid=goodid;
		sp.shopid=shopid;
		sp.classid=classid;
		sp.good_name=good_name;
		sp.good_price=good_price;
		sp.shop_transform_price=shop_transform_price;
		sp.had_purch=had_purch;
		sp.pic_url=pic_url;
		sp.tixing=tixing;
		sp.jianjie=jianjie;		
		GameObject.Find("goodsdetail_show").SendMessage("xianshi");
		
		goodslist.SetActive(false);
		Debug.Log("aaaaaa");	
	}
}
