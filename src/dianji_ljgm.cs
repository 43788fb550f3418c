/*
 * Buy-now button: shows the purchase page, copies the ten good fields from the gwcxianshi detail
 * view into the dingdanxinshi order form, has the form rebuild itself through xinshi, then hides
 * the detail page.
 */
using UnityEngine;

public class dianji_ljgm : MonoBehaviour {
	public GameObject good_detail;
	public GameObject gmy;
	public gwcxianshi zheli;
	// Use this for initialization
	void Start () {
	
	}
	void OnClick(){
		gmy.SetActive(true);
		dingdanxinshi jieshou=GameObject.Find("xinshi_dingdan").GetComponent<dingdanxinshi>();
		jieshou.goodid=zheli.goodid;		
		jieshou.shopid=zheli.shopid;
		jieshou.classid=zheli.classid;
		jieshou.good_name=zheli.good_name;	
		jieshou.good_price=zheli.good_price;
		jieshou.shop_transform_price=zheli.shop_transform_price;
		jieshou.had_purch=zheli.had_purch;
		jieshou.pic_url=zheli.pic_url;
		jieshou.tixing=zheli.tixing;
		jieshou.jianjie=zheli.jianjie;
		GameObject.Find("xinshi_dingdan").SendMessage("xinshi");
		good_detail.SetActive(false);
	}
}
