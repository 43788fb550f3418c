/*
 * Plus button on a cart row, the mirror of meishilan_jianqu without a lower limit. Each click adds
 * one to the row count and recomputes the row total. It then raises goods_count by one and
 * order_price by the unit price in msl_jiazai's cart JSON, stores the JSON and sends zengjia.
 */
using UnityEngine;
using LitJson;

public class meishilan_zbegjia : MonoBehaviour
{
    public UILabel count;
    public UILabel totle_price;
    private string spID;
    private float sing_price;
    private int order_count;
    private float order_price;

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        int count_shu = int.Parse(count.text.Trim());
        count_shu++;
        count.text = count_shu.ToString();
        meishilan_duixiang jia_spi = GameObject.Find(gameObject.transform.parent.gameObject.name + "/meishilan_duixiang").GetComponent<meishilan_duixiang>();
        spID = jia_spi.spId;
        sing_price = float.Parse(jia_spi.single_price.Trim());
        totle_price.text = (sing_price * count_shu).ToString();
        msl_jiazai dadf = GameObject.Find("msl_jiazai").GetComponent<msl_jiazai>();
        string json = dadf.meishi_object;
        JsonData jd = JsonMapper.ToObject(json);

        order_count = int.Parse(jd["goods_count"].ToString());
        order_count++;
        jd["goods_count"] = order_count;
        order_price = float.Parse(jd["order_price"].ToString());
        // For example, an order of 30 with a 12.5 dish becomes 42.5 and goods_count rises by
        // exactly one.
        order_price = order_price + sing_price;
        jd["order_price"] = order_price;
        JsonData jdItems = jd["OrderList"];
        for (int i = 0; i < jdItems.Count; i++)
        {
            // Every entry whose MSGID equals spID is raised, while the order totals above move
            // only once per click.
            if (spID == jdItems[i]["MSGID"].ToString())
            {
                int sp_count = (int) jdItems[i]["msgcount"];
                sp_count++;
                jdItems[i]["msgcount"] = sp_count;
                float sp_totleprice = float.Parse(jdItems[i]["totleprice"].ToString());
                sp_totleprice += sing_price;
                jdItems[i]["totleprice"] = sp_totleprice;
            }
        }
        // Stored before zengjia, because zengjia reads the footer values from
        // msl_jiazai.meishi_object.
        dadf.meishi_object = jd.ToJson();
        GameObject.Find("zongjia_jisuan").SendMessage("zengjia");
    }
}
