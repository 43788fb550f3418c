/*
 * Keeps the cart footer and the delete request up to date. zengjia is sent by the plus, minus and
 * delete scripts after they rewrite msl_jiazai's cart JSON. It re-reads that JSON and the delivery
 * settings, then sets the summary text, the pay button colour and the prompt. jian_ling is reached
 * when a row would drop to zero: it shows the confirmation object and passes the row name and
 * product ID, which meishilan_jianqu stores here beforehand, on to msl_shanchu.
 */
using UnityEngine;
using LitJson;

public class meishilan_gaibianxianshi : MonoBehaviour
{
    public UILabel xianshi_dingdan;
    public UILabel shifoudaoqisong;
    public string shanchu_name;
    public string shanchu_sp_ID;
    public GameObject jianquxianshi;
    /// <summary>
    /// Copied from msl_jiazai on every zengjia call.
    /// </summary>
    private string shifo_peisong;
    private string peisong_price;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void zengjia()
    {
        msl_jiazai cuiyungl = GameObject.Find("msl_jiazai").GetComponent<msl_jiazai>();
        shifo_peisong = cuiyungl.shifo_peisong;
        peisong_price = cuiyungl.peisong_price;
        // "否" in the delivery flag selects the fee branch. The shown total adds peisong_price to
        // order_price, for example 30 + 5 shows 35, and no minimum-order check applies.
        if (shifo_peisong.Contains("否"))
        {
            shifoudaoqisong.text = "去支付";
            string json = cuiyungl.meishi_object;
            JsonData jd = JsonMapper.ToObject(json);
            xianshi_dingdan.text = jd["goods_count"].ToString() + " 份美食   共¥" +
                                   (float.Parse(jd["order_price"].ToString()) + float.Parse(peisong_price)); //外卖
            // msl_topay goes on to payment only when this label reads "去支付", so replacing it with
            // "没有美食" is what stops checkout; the grey colour is only visual.
            if (int.Parse(jd["goods_count"].ToString()) == 0)
            {
                UIButton to_pay = GameObject.Find("ordecar_topay").GetComponent<UIButton>();
                to_pay.defaultColor = Color.gray;
                shifoudaoqisong.text = "没有美食";
                xianshi_dingdan.text = string.Empty;
            }
        }
        else
        {
            string json = cuiyungl.meishi_object;
            JsonData jd = JsonMapper.ToObject(json);
            xianshi_dingdan.text = jd["goods_count"].ToString() + " 份美食    ¥" + jd["order_price"].ToString(); //外卖
            string qisongjia = cuiyungl.qisongjia;
            // Without a delivery fee there are three outcomes: an empty cart, an order below
            // qisongjia, or a green "去支付". For the middle case, a minimum of 20 with 12.5 ordered
            // shows 还差￥7.5起送.
            if (int.Parse(jd["goods_count"].ToString()) <= 0)
            {
                UIButton to_pay = GameObject.Find("ordecar_topay").GetComponent<UIButton>();
                to_pay.defaultColor = new Color(112/255f, 112/255f, 112/255f);
                shifoudaoqisong.text = "没有美食";
            }
            else if (float.Parse(jd["order_price"].ToString()) < float.Parse(qisongjia))
            {
                UIButton to_pay = GameObject.Find("ordecar_topay").GetComponent<UIButton>();
                to_pay.defaultColor = new Color(112/255f, 112/255f, 112/255f);
                shifoudaoqisong.text = "还差￥" + (float.Parse(qisongjia) - float.Parse(jd["order_price"].ToString())) + "起送";
            }
            else
            {
                UIButton to_pay = GameObject.Find("ordecar_topay").GetComponent<UIButton>();
                to_pay.defaultColor = new Color(35/255f, 152/255f, 80/255f);
                shifoudaoqisong.text = "去支付";
            }
        }
    }

    /// <summary>
    /// Shows the delete confirmation and hands the stored row name and product ID to msl_shanchu,
    /// whose OnClick later destroys that row and zeroes its cart entry.
    /// </summary>
    void jian_ling()
    {
        jianquxianshi.SetActive(true);
        msl_shanchu shanc = GameObject.Find("msl_jianyi_shanchu").GetComponent<msl_shanchu>();
        shanc.sp_ID = shanchu_sp_ID;
        shanc.shanchu_name = shanchu_name;
    }
}
