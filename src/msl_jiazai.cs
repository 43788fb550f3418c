/*
 * Holds the cart state shared by the cart scripts and rebuilds the cart view from it. wm_order_car
 * fills meishi_object, qisongjia, shifo_peisong and peisong_price, then sends jiazai_meishi. That
 * coroutine clears the grid, resets the scroll panel and creates one wm_msl row per OrderList
 * entry. When a fee applies it adds a fee row, then sets the summary text and the pay button's
 * prompt and colour.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class msl_jiazai : MonoBehaviour
{
    /// <summary>
    /// Cart JSON with OrderList, goods_count and order_price; the plus, minus and delete scripts
    /// replace it after each edit, so this is the one copy they all share.
    /// </summary>
    public string meishi_object;
    public UIGrid grid;
    public UILabel dingdan_zongneirong;
    public GameObject mesl;
    public string qisongjia;
    public UILabel shifoudaoqisong;
    public UIPanel scrow;
    public string shifo_peisong;
    public string peisong_price;
    /// <summary>
    /// Numbers rows as meishi1, meishi2, …; reset to 1 on every load.
    /// </summary>
    private int count = 1;

    // Use this for initialization

    void Start()
    {
    }

    private IEnumerator jiazai_meishi()
    {
        GameObject sp_list = GameObject.Find("wm_msl_UIGrid");
        // Destroy takes effect at the end of the frame, so childCount stays the same inside the
        // loop and every child is visited. The wait below lets the old rows go before new rows
        // with the same names are found by name.
        if (sp_list.transform.childCount > 0)
        {
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                Destroy(go);
            }
        }
        yield return new WaitForSeconds(.05f);
        // Clip offset and local position are set together with opposite signs, returning the
        // clipped view to its starting spot.
        scrow.clipOffset = new Vector2(0, 2.27002f);
        scrow.gameObject.transform.localPosition = new Vector3(0, -2.27002f, 0);
        JsonData jd = JsonMapper.ToObject(meishi_object);
        // msl_topay receives the JSON as loaded; it reads meishi_object again when clicked, so
        // later edits still reach payment.
        msl_topay to_pay_go = GameObject.Find("ordecar_topay").GetComponent<msl_topay>();
        to_pay_go.json = meishi_object;
        JsonData jdItems = jd["OrderList"];
        count = 1;
        for (int i = 0; i < jdItems.Count; i++)
        {
            GameObject aa = (GameObject) Instantiate(Resources.Load("wm_msl"));
            aa.name = "meishi" + count;
            aa.transform.parent = GameObject.Find("wm_msl_UIGrid").transform;
            // The new row is looked up again by its name, which works only if that name is unique
            // and the row is active.
            GameObject item = GameObject.Find(aa.name);
            UILabel sp_name = GameObject.Find(aa.name + "/sp_name").GetComponent<UILabel>();
            // The cast requires MSG_Name to be a JSON string.
            sp_name.text = (string) jdItems[i]["MSG_Name"];
            UILabel shuliang = GameObject.Find(aa.name + "/count").GetComponent<UILabel>();
            shuliang.text = jdItems[i]["msgcount"].ToString();
            UILabel sp_totleprice = GameObject.Find(aa.name + "/totle_price").GetComponent<UILabel>();
            sp_totleprice.text = jdItems[i]["totleprice"].ToString();
            // The plus and minus buttons read the unit price and product ID from these string
            // copies.
            meishilan_duixiang duixiangxinxi = GameObject.Find(aa.name + "/meishilan_duixiang").GetComponent<meishilan_duixiang>();
            duixiangxinxi.single_price = jdItems[i]["singeprice"].ToString();
            duixiangxinxi.count = jdItems[i]["msgcount"].ToString();
            duixiangxinxi.totle_price = jdItems[i]["totleprice"].ToString();
            duixiangxinxi.spId = jdItems[i]["MSGID"].ToString();
            duixiangxinxi.sp_name = jdItems[i]["MSG_Name"].ToString();

            // Rows are parked off-screen, then placed by the UIGrid reposition requested below.
            item.transform.localPosition = new Vector3(1000, 10000, 0);
            item.transform.localScale = new Vector3(1, 1, 1);
            count++;
            grid.repositionNow = true;
        }
        // A "否" flag adds one extra fee row showing peisong_price; it takes the next name, for
        // example meishi4 after three items.
        if (shifo_peisong.Contains("否"))
        {
            GameObject aa = (GameObject) Instantiate(Resources.Load("wm_peisong_price"));
            aa.name = "meishi" + count;
            aa.transform.parent = GameObject.Find("wm_msl_UIGrid").transform;
            GameObject item = GameObject.Find(aa.name);
            UILabel peisongfei = GameObject.Find(aa.name + "/pei_price").GetComponent<UILabel>();
            peisongfei.text = "￥  " + peisong_price;
            item.transform.localPosition = new Vector3(1000, 10000, 0);
            item.transform.localScale = new Vector3(1, 1, 1);
            grid.repositionNow = true;
        }
        yield return new WaitForSeconds(.01f);
        // Default summary without a fee; it is overwritten below when a fee applies, for example
        // order 30 plus fee 5 shows 35.
        dingdan_zongneirong.text = jd["goods_count"].ToString() + " 份美食    ¥" + jd["order_price"].ToString();  //外卖
        if (shifo_peisong.Contains("否"))
        {
            UIButton tijiaodingdan = GameObject.Find("ordecar_topay").GetComponent<UIButton>();
            shifoudaoqisong.text = "去支付";
            tijiaodingdan.defaultColor = new Color(85/255f, 205/255f, 244/255f);
            dingdan_zongneirong.text = jd["goods_count"].ToString() + " 份美食    ¥" +
                                       (float.Parse(jd["order_price"].ToString()) +
                                        float.Parse(peisong_price)); //外卖
        }
        else
        {
            // Without a fee, the button turns grey and shows the shortfall while order_price is
            // below qisongjia, for example 20 − 15 gives 还差￥5起送; otherwise it reads 去支付.
            if (float.Parse(jd["order_price"].ToString()) < float.Parse(qisongjia))
            {
                UIButton tijiaodingdan = GameObject.Find("ordecar_topay").GetComponent<UIButton>();
                tijiaodingdan.defaultColor = new Color(150/255f, 150/255f, 150/255f);
                shifoudaoqisong.text = "还差￥" + (float.Parse(qisongjia) - float.Parse(jd["order_price"].ToString())) + "起送";
            }
            else
            {
                UIButton tijiaodingdan = GameObject.Find("ordecar_topay").GetComponent<UIButton>();
                tijiaodingdan.defaultColor = new Color(85/255f, 205/255f, 244/255f);
                shifoudaoqisong.text = "去支付";
            }
        }
        // Turning mesl off and on makes its components' OnDisable and OnEnable run again after the
        // rows are built.
        mesl.SetActive(false);
        mesl.SetActive(true);
    }
}
