/*
 * On the togoodslist message, it shows the goods list and copies this shop's username, delivery
 * fee, qisongjia, phone and id into the jzsc_shopgoods on jzsc_goods. It also sets fhzfc to
 * "zhuye", sends jzgoods and hides the shop list. GameObject.Find only finds active objects, so
 * jzsc_goods must be active at that point.
 */
using UnityEngine;
using LitJson;
using System.Xml.XPath;

public class to_shopgoods : MonoBehaviour
{
	public string username;
	public string pic;
	public string ps_price;
	public string qisongjia;
	public string shop_id;
	public GameObject shop_list;
	public GameObject goods_list;
	public string uname;
	public string shop_name;
	public string shop_tel;

	void Start(){
		
	}

	void Update () {

	}

	void togoodslist()
	{
		goods_list.SetActive (true);
		jzsc_shopgoods jzsc = GameObject.Find ("jzsc_goods").GetComponent<jzsc_shopgoods>();
		jzsc.shop_uname = username;
		jzsc.peisongfei = ps_price;
		jzsc.qsongjia = qisongjia;
		jzsc.shop_tel = shop_tel;
		jzsc.shop_ID = shop_id;
		jzsc.fhzfc = "zhuye";
		GameObject.Find ("jzsc_goods").SendMessage("jzgoods");
		shop_list.SetActive (false);

	}
}
