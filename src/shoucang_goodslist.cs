/*
 * Opens the goods list for a favourited shop: it copies this row's shop fields into jzsc_shopgoods
 * on jzsc_goods, marks the return target as "scye", sends jzgoods and hides the favourites list.
 */
using UnityEngine;

public class shoucang_goodslist : MonoBehaviour {


    public GameObject sc_list, goods_list;

    public string username, pic, ps_price, qisongjia, shopID, uname, shop_name, shop_tel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void togoodslist() {
        goods_list.SetActive(true);

        jzsc_shopgoods jzs = GameObject.Find("jzsc_goods").GetComponent<jzsc_shopgoods>();
        jzs.shop_uname = username;
        jzs.peisongfei = ps_price;
        jzs.qsongjia = qisongjia;
        jzs.shop_tel = shop_tel;
        jzs.shop_ID = shopID;
        jzs.fhzfc = "scye";

        GameObject.Find("jzsc_goods").SendMessage("jzgoods");

        sc_list.SetActive(false);
    }
}
