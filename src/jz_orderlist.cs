/*
 * Builds the order confirmation list. gwc_qujiesuan sets json and shangjia_peisong and then sends
 * jz_list, which clears the contact labels and the dk_gwcxz fields, empties UIGrid_ordercar,
 * waits, and adds one gwclist_item prefab per OrderList entry. Each row's labels and its
 * gwxlist_item get the same values.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jz_orderlist : MonoBehaviour {


    public string json;
    /// <summary>
    /// Comma-separated "shop:fee," entries; jz_list removes a shop's name after its first row so
    /// the fee is shown once.
    /// </summary>
    public string shangjia_peisong;
    public UIPanel xilaliebiao;
    public UIGrid grid;
    private int jis = 0;
    public UILabel name;
    public UILabel tel;
    public UILabel address;
    public dk_gwcxz xinxi;
    public UILabel sjr;

    // Use this for initialization
    void Start () {
	    
	}
    
	// Update is called once per frame
	void Update () {
	    
	}
    IEnumerator jz_list()
    {
        this.name.text = string.Empty;
        tel.text = string.Empty;
        address.text = "点击添加用户信息";
        sjr.text = string.Empty;
        // Cleared so that a submit made without new details stops at the empty-field check.
        xinxi.name = string.Empty;
        xinxi.tel = string.Empty;
        xinxi.address = string.Empty;

        Debug.Log(json);
        xilaliebiao.clipOffset = new Vector2(0, 0);
        xilaliebiao.gameObject.transform.localPosition = new Vector3(0, -117, 0);

        //清空现有的
        GameObject sp_list = GameObject.Find("UIGrid_ordercar");
        if (sp_list.transform.childCount > 0)
        {
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                // Destroy takes effect at the end of the frame, so childCount stays the same
                // through this loop and every child is reached.
                Destroy(go);
            }
        }

        // The wait lets the destroyed rows go before new ones reuse names such as gwc_order1 in
        // GameObject.Find.
        yield return new WaitForSeconds(0.2f);
        //读取强制json
        JsonData jd = JsonMapper.ToObject(json);
        JsonData jdItems = jd["OrderList"];

        jis = 1;
        //获取长度
        for (int i = 0; i < jdItems.Count; i++)
        {
            GameObject o = (GameObject)Instantiate(Resources.Load("shangcheng/gwclist_item"));
            // jis starts at 1 on each run, so rows are named gwc_order1, gwc_order2 and so on.
            o.name = "gwc_order" + jis;
            o.transform.parent = GameObject.Find("UIGrid_ordercar").transform;
            GameObject item = GameObject.Find(o.name);

            UILabel name = GameObject.Find(o.name + "/name").GetComponent<UILabel>();
            name.text = (string)jdItems[i]["MSG_Name"];

            UILabel price = GameObject.Find(o.name + "/price").GetComponent<UILabel>();
            price.text = "￥：" + (string)jdItems[i]["singeprice"];

            UILabel count = GameObject.Find(o.name + "/count").GetComponent<UILabel>();
            count.text = "x " + (string)jdItems[i]["msgcount"];
            UILabel peisongfei = GameObject.Find(o.name + "/peisongfei").GetComponent<UILabel>();

            string shopname =(string)jdItems[i]["shop_username"];
            // With "s1:5," and two s1 rows, the first row shows the fee and leaves ":5,", so the
            // second row shows 0.
            if (shangjia_peisong.Contains(shopname.Trim()))
            {
                peisongfei.text = "￥：" + (string)jdItems[i]["sj_peisongfei"];
                //替换开通配送
                shangjia_peisong = shangjia_peisong.Replace(shopname.Trim(), string.Empty);
            }
            else
            {
                peisongfei.text ="￥：0";
            }

            //赋值并传递
            gwxlist_item chuanxin = GameObject.Find(o.name).GetComponent<gwxlist_item>();
            chuanxin.good_Name = (string)jdItems[i]["MSG_Name"];
            chuanxin.goodcount = (string)jdItems[i]["msgcount"];
            chuanxin.goodId = (string)jdItems[i]["MSGID"];
            chuanxin.goodprice = (string)jdItems[i]["singeprice"];
            chuanxin.shop_username = (string)jdItems[i]["shop_username"];
            // The fee is read back from the label, so it is "0" on every row after a shop's first.
            chuanxin.sj_peisongfei = peisongfei.text.Replace("￥：", string.Empty).Trim();
            chuanxin.totleprice = ((int.Parse(jdItems[i]["msgcount"].ToString())) * (float.Parse(jdItems[i]["singeprice"].ToString().Trim()))).ToString();
            
            // Rows start far off-screen at unit scale, and repositionNow has UIGrid lay them out.
            item.transform.localPosition = new Vector3(1000, 10000, 0);
            item.transform.localScale = new Vector3(1, 1, 1);

            jis = jis + 1;
            grid.repositionNow = true;

        }
    }
}
