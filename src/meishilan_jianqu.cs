/*
 * Minus button on a cart row. When the count is 1, it does not decrement; it records the row name
 * and product ID in meishilan_gaibianxianshi and sends jian_ling to ask for confirmation.
 * Otherwise it lowers the row's count and total, subtracts one unit and one unit price from
 * msl_jiazai's cart JSON, writes the JSON back and sends zengjia to refresh the footer.
 */
using UnityEngine;
using LitJson;

public class meishilan_jianqu : MonoBehaviour
{
    public UILabel count;
    public UILabel totle_price;
    private string spID;
    private float sing_price;
    private int order_count;
    private float order_price;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        int count_shu = int.Parse(count.text.Trim());
        // At count 1 the JSON is left untouched here; removal happens only through msl_shanchu
        // once the delete is confirmed.
        if (count_shu - 1 == 0)
        {
            meishilan_gaibianxianshi sjxinxi = GameObject.Find("zongjia_jisuan").GetComponent<meishilan_gaibianxianshi>();
            sjxinxi.shanchu_name = transform.parent.gameObject.name;
            // The data holder is found by the path "<row name>/meishilan_duixiang", so row names
            // must be unique; msl_jiazai names them meishi1, meishi2 and so on.
            meishilan_duixiang spxx = GameObject.Find(transform.parent.gameObject.name + "/meishilan_duixiang").GetComponent<meishilan_duixiang>();
            sjxinxi.shanchu_sp_ID = spxx.spId;
            GameObject.Find("zongjia_jisuan").SendMessage("jian_ling");
        }
        else
        {
            count_shu--;
            count.text = count_shu.ToString();
            meishilan_duixiang jian_spi = GameObject.Find(gameObject.transform.parent.gameObject.name + "/meishilan_duixiang").GetComponent<meishilan_duixiang>();
            spID = jian_spi.spId;
            sing_price = float.Parse(jian_spi.single_price.Trim());
            // The row total is recomputed as unit price times the new count, for example 12.5 × 2
            // = 25, rather than by subtraction.
            totle_price.text = (sing_price * count_shu).ToString();
            msl_jiazai dadf = GameObject.Find("msl_jiazai").GetComponent<msl_jiazai>();
            string json = dadf.meishi_object;
            JsonData jd = JsonMapper.ToObject(json);

            order_count = int.Parse(jd["goods_count"].ToString());
            order_count--;
            jd["goods_count"] = order_count;
            order_price = float.Parse(jd["order_price"].ToString());
            order_price = order_price - sing_price;
            jd["order_price"] = order_price;
            JsonData jdItems = jd["OrderList"];
            for (int i = 0; i < jdItems.Count; i++)
            {
                if (spID == jdItems[i]["MSGID"].ToString())
                {
                    // The direct int cast works only while msgcount is stored as a JSON integer;
                    // it is written back as one below.
                    int sp_count = (int) jdItems[i]["msgcount"];
                    sp_count--;
                    jdItems[i]["msgcount"] = sp_count;
                    float sp_totleprice = float.Parse(jdItems[i]["totleprice"].ToString());
                    sp_totleprice -= sing_price;
                    jdItems[i]["totleprice"] = sp_totleprice;
                }
            }
            // The edited JSON replaces msl_jiazai's copy, which every other cart script reads,
            // before zengjia refreshes the footer from it.
            dadf.meishi_object = jd.ToJson();
            GameObject.Find("zongjia_jisuan").SendMessage("zengjia");
        }
    }
}
