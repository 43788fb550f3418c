/*
 * Takes the product fields a goods_item has copied in, hands them to the gwcxianshi component on
 * goodsdetail_show, asks it to run xianshi, and swaps the goods list for the detail page.
 */
using UnityEngine;

public class dao_chanpinxiangqing : MonoBehaviour {
public string goodid;
public string shopid;
public string classid;
public string good_name;
public string good_price;
public string shop_transform_price;
public string had_purch;
public string pic_url;
public string tixing;
public string jianjie;
public GameObject xiangqingye;
public GameObject goods_list;
	void Start () {
	
	}

	void todetaile_page()
	{
		//切换详情页
		xiangqingye.SetActive(true);
		jzsc_shopgoods xx=GameObject.Find("jzsc_goods").GetComponent<jzsc_shopgoods>();
		gwcxianshi sxc=GameObject.Find("goodsdetail_show").GetComponent<gwcxianshi>();
		sxc.goodid=goodid;
		sxc.shopid=shopid;
		sxc.classid=classid;
		sxc.good_name=good_name;
		sxc.good_price=good_price;
		// The delivery price comes from the current shop's jzsc_shopgoods.peisongfei, not from
		// this object's own shop_transform_price field.
		sxc.shop_transform_price=xx.peisongfei;
		sxc.had_purch=had_purch;
		sxc.pic_url=pic_url;
		sxc.tixing=tixing;
		sxc.jianjie=jianjie;
		GameObject.Find("goodsdetail_show").SendMessage("xianshi");
		goods_list.SetActive(false);
	}
}
