/*
 * Opens the cart from the product list. OnClick reads the store's settings from wm_dp_sp. It
 * builds a JSON order with LitJson's JsonWriter from every active wm_order_sure under splb with a
 * positive count, adding goods_count and order_price from the footer labels and the seller data.
 * When the order is non-empty and the count and price are positive, it shows the cart and passes
 * the JSON and settings to msl_jiazai. It then sends jiazai_meishi and hides the product list.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class wm_order_car : MonoBehaviour
{
    public GameObject splb;
    public string sj_tel;
    public GameObject sp_liebiao;
    public GameObject meishi_lan;
    public UILabel sp_totlecount;
    public UILabel sp_totlePrice;
    private string shifou_peisong;
    private string peisong_price;
    private string qisongjia;
    private double to_c;
    private string shanjiga_ID;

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
        wm_dp_sp sp_ID = GameObject.Find("Button_dianpu_sp").GetComponent<wm_dp_sp>();
        shanjiga_ID = sp_ID.shangjia_ID;
        string sj_name = sp_ID.shangjiadianming;
        qisongjia = sp_ID.qisongjia;
        sj_tel = sp_ID.sj_tel;
        shifou_peisong = sp_ID.shifo_peisong;
        peisong_price = sp_ID.peisong_price;
        StringBuilder sb = new StringBuilder();
        JsonWriter jw = new JsonWriter(sb);
        jw.WriteObjectStart();
        jw.WritePropertyName("OrderList");
        jw.WriteArrayStart();
        // GetComponentsInChildren without true skips inactive children, so only active items are
        // written.
        wm_order_sure[] shangjiaxinxi = splb.GetComponentsInChildren<wm_order_sure>();
        foreach (wm_order_sure spXinxi in shangjiaxinxi)
        {
            // Only items with a positive count become OrderList entries, each with name, ID,
            // count, unit price and total.
            if (spXinxi.count > 0)
            {
                to_c = spXinxi.count + to_c;
                jw.WriteObjectStart();
                jw.WritePropertyName("MSG_Name");
                jw.Write(spXinxi.sp_name);
                jw.WritePropertyName("MSGID");
                jw.Write(spXinxi.sp_id);
                jw.WritePropertyName("msgcount");
                jw.Write(spXinxi.count);
                jw.WritePropertyName("singeprice");
                jw.Write(spXinxi.sing_price);
                jw.WritePropertyName("totleprice");
                jw.Write(spXinxi.totle_price);
                jw.WriteObjectEnd();
            }
        }
        jw.WriteArrayEnd();
        jw.WritePropertyName("goods_count");
        // goods_count and order_price are written as JSON strings taken from the footer labels;
        // blank labels become "0", which keeps the casts and parses below valid.
        string sp_zongshu = sp_totlecount.text.Trim();
        if (sp_zongshu == string.Empty)
        {
            sp_zongshu = "0";
        }
        jw.Write(sp_zongshu);
        jw.WritePropertyName("sellername");
        jw.Write(sj_name);
        jw.WritePropertyName("seller_ID");
        jw.Write(shanjiga_ID);
        jw.WritePropertyName("sj_tel");
        jw.Write(sj_tel);
        jw.WritePropertyName("order_price");
        string sp_zongjiage = sp_totlePrice.text.Trim();
        if (sp_zongjiage == string.Empty)
        {
            sp_zongjiage = "0";
        }
        jw.Write(sp_zongjiage);
        jw.WriteObjectEnd();
        Debug.Log(sb.ToString());
        // Parsed back to check the order: 2 entries with goods_count "3" and order_price "25"
        // pass, while an empty OrderList or a zero count or price leaves the product list open.
        JsonData jd = JsonMapper.ToObject(sb.ToString());
        JsonData jdItems = jd["OrderList"];
        if (jdItems.Count > 0 && int.Parse((string) jd["goods_count"]) > 0 && double.Parse((string) jd["order_price"]) > 0)
        {
            meishi_lan.SetActive(true);
            // The settings are copied into msl_jiazai before jiazai_meishi is sent, because that
            // coroutine reads qisongjia, shifo_peisong and peisong_price.
            msl_jiazai msl_zengjia = GameObject.Find("msl_jiazai").GetComponent<msl_jiazai>();
            msl_zengjia.qisongjia = qisongjia;
            msl_zengjia.meishi_object = sb.ToString();
            msl_zengjia.shifo_peisong = shifou_peisong;
            msl_zengjia.peisong_price = peisong_price;
            GameObject.Find("msl_jiazai").SendMessage("jiazai_meishi");
            sp_liebiao.SetActive(false);
        }
    }
}
