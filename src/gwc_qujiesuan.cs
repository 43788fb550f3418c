/*
 * Turns the selected cart rows into an OrderList JSON document, counts their items and records
 * each shop's delivery fee once. If anything was selected, it passes both to jz_orderlist, runs
 * jz_list there and hides the cart. When no row is selected, or every selected count is zero, only
 * a log line is written.
 */
using UnityEngine;

public class gwc_qujiesuan : MonoBehaviour {

    public GameObject gwc_list;
    public GameObject toorder_list;

    private int sp_zongshu;
    private string sj_name;

	void Start () {
	    
	}
	
	void Update () {
	    
	}
    void OnClick()
    {
        // Both values are reset on each tap so that a second checkout does not add to the first.
        sp_zongshu = 0;
        sj_name = string.Empty;

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        LitJson.JsonWriter writer = new LitJson.JsonWriter(sb);
        writer.WriteObjectStart();
        writer.WritePropertyName("OrderList");
        writer.WriteArrayStart();
        gwcitem[] item = GameObject.Find("UIGrid_gwc").GetComponentsInChildren<gwcitem>();
        //遍历已选择的选项
        foreach (gwcitem i in item)
        {
            if (i.xuanze)
            {
                //保存商品数量
                sp_zongshu = sp_zongshu + int.Parse(i.count.Trim());
                //保存商家及配送费
                if (sj_name.Contains(i.shop_username.Trim()))
                {
                }
                else {
                    
                    // A shop is added only if its trimmed name does not already appear in the
                    // string, which gives for example "shopA:5,shopB:0,"; jz_list uses this to
                    // show each fee once.
                    sj_name = sj_name + i.shop_username+ ":" + i.peisongfei +",";
                }



                writer.WriteObjectStart();
                
                //保存商家用户名
                writer.WritePropertyName("shop_username");
                writer.Write(i.shop_username);
                //保存商品名
                writer.WritePropertyName("MSG_Name");
                writer.Write(i.name);
                //保存商品ID
                writer.WritePropertyName("MSGID");
                writer.Write(i.goodId);
                //保存商品数量
                writer.WritePropertyName("msgcount");
                writer.Write(i.count);

                writer.WritePropertyName("singeprice");
                Debug.Log(i.goodprice);
                writer.Write(i.goodprice);

                writer.WritePropertyName("totleprice");
                // Quantity times unit price: "2" and "3.5" give 7, which is written as a string
                // like the other fields; text that is not a number makes Parse throw.
                float s =  int.Parse(i.count.Trim()) * float.Parse(i.goodprice.Trim());
                writer.Write(s.ToString());

                writer.WritePropertyName("sj_peisongfei");
                writer.Write(i.peisongfei);
                

                writer.WriteObjectEnd();
            }
        }
        writer.WriteArrayEnd();

        writer.WritePropertyName("seller_ID");
        writer.Write("aaaa");
        writer.WriteObjectEnd();

        if (sp_zongshu > 0)
        {

            toorder_list.SetActive(true);
            jz_orderlist a = GameObject.Find("jz_orderlist").GetComponent<jz_orderlist>();
            a.json = sb.ToString();
            a.shangjia_peisong = sj_name;
            GameObject.Find("jz_orderlist").SendMessage("jz_list");
            gwc_list.SetActive(false);
        }
        else {
            Debug.Log("meyou");
        }
    }
}
