/*
 * Loads the first page of merchant coupons for keyword in the current region and rebuilds the
 * coupon grid from it. jiazaidipu stops any running load and starts jiazaimore. That coroutine
 * resets the tabs and scroll view, clears the grid, primes the load-more component on "yhqsj_jzgd"
 * with page 2 and this keyword, and posts a VoucherList request. Each returned merchant becomes an
 * sj_youhuiquan row whose yhq_sj_nrdj carries the data for the detail page, and a full page of 15
 * also gets a load-more row at the bottom. An empty result or a network error shows a message
 * instead.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class tg_jz_shangjia : MonoBehaviour
{
    public UIGrid grid;
    public string keyword;
    public UIPanel xilaliebiao;
    public UILabel tishi_xiaoxi;
    public GameObject shuaxin_tishi;
    public GameObject yhquan;
    public GameObject yhxx;
    public UILabel qbyhq;
    public UISprite sxl;
    public UILabel qbyhxx;

    /// <summary>
    /// Running number for the row names item1, item2 and so on; reset to 1 on each load.
    /// </summary>
    int count = 1;
    /// <summary>
    /// Region values sent with the request; "0" until overwritten from diqu_xinxi at the start of
    /// each load.
    /// </summary>
    string Province = "0";
    string City = "0";
    string County = "0";
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void jiazaidipu()
    {
        // Stopping first means only the newest load fills the grid, so two quick taps do not add
        // two sets of rows.
        StopAllCoroutines();
        StartCoroutine(jiazaimore());
    }

    IEnumerator jiazaimore()
    {
        tishi_xiaoxi.gameObject.SetActive(false);
        shuaxin_tishi.SetActive(true);
        yhquan.SetActive(true);
        yhxx.SetActive(false);
        // Highlights the coupon tab label and its underline and greys the other tab, matching the
        // coupon list being shown.
        qbyhq.color = new Color(70 / 255f, 200 / 255f, 250 / 255f);
        sxl.color = new Color(70 / 255f, 200 / 255f, 250 / 255f);
        qbyhxx.color = new Color(100 / 255f, 100 / 255f, 100 / 255f);
        diqu_xinxi zhengtixinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();

        Province = zhengtixinxi.sheng;
        City = zhengtixinxi.shi;
        County = zhengtixinxi.xian;
        // The load-more row goes on from page 2 of this same keyword.
        yhq_sj_jzgd gengduo = GameObject.Find("yhqsj_jzgd").GetComponent<yhq_sj_jzgd>();
        gengduo.page = 2;
        gengduo.keyword = keyword;

        // Scrolls the list back to its top; clipOffset and localPosition move by opposite amounts
        // so the content stays aligned with the clip area.
        xilaliebiao.clipOffset = new Vector2(0, -10);
        xilaliebiao.gameObject.transform.localPosition = new Vector3(0, 10, 0);

        GameObject sp_list = GameObject.Find("wm_sjyhq_UIGrid");
        if (sp_list.transform.childCount > 0)
        {
            // Destroy is deferred, so childCount stays fixed and every old row is reached; the
            // rows are gone by the time the reply arrives frames later.
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                DestroyObject(go);
            }
        }


        dizhi lujing = new dizhi();
        string jiekou = lujing.jiekou;
        WWWForm form = new WWWForm();
        form.AddField("key", lujing.key_jiekou);
        form.AddField("type", "VoucherList");
        form.AddField("KeyWord", keyword);
        form.AddField("Field", "商家ID");
        form.AddField("OrderType", "Desc");
        // Page 1 with 15 per page; 15 is also the count the branches below test to decide whether
        // more pages may exist.
        form.AddField("Page", 1);
        form.AddField("PageSize", "15");
        form.AddField("Province", Province);
        form.AddField("City", City);
        form.AddField("County", County);

        WWW w1 = new WWW(jiekou, form);
        yield return w1;
        // The refresh hint is hidden as soon as the request ends, whether it succeeded or not.
        shuaxin_tishi.SetActive(false);
        Debug.Log(w1.text);
        if (w1.error == null)
        {
            // Strips HTML tags and turns entities into plain characters or NGUI bold and
            // superscript markup before the text is parsed as JSON.
            string canshuo = w1.text;
            canshuo = canshuo.Replace("<p>", string.Empty);
            canshuo = canshuo.Replace("<div>", string.Empty);
            canshuo = canshuo.Replace("&nbsp;", " ");
            canshuo = canshuo.Replace("</p>", string.Empty);
            canshuo = canshuo.Replace("</div>", string.Empty);
            canshuo = canshuo.Replace("<br />", "\r");
            canshuo = canshuo.Replace("&hellip;", "…");
            canshuo = canshuo.Replace("&amp;", "&");
            canshuo = canshuo.Replace("&mdash;", "-");
            canshuo = canshuo.Replace("&ldquo;", "“");
            canshuo = canshuo.Replace("&rdquo;", "”");
            canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
            canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");


            JsonData jd = JsonMapper.ToObject(canshuo);

            JsonData jdItems = jd["MerList"];
            // From 1 to 14 rows is the last page, so there is no load-more row; 15 or more adds
            // one; 0 shows "no information", and a request error shows a "poor network" message.
            if (jdItems.Count < 15 && jdItems.Count > 0)
            {
                count = 1;
                for (int i = 0; i < jdItems.Count; i++)
                {
                    GameObject o = (GameObject)Instantiate(Resources.Load("sj_youhuiquan"));
                    o.name = "item" + count;
                    o.transform.parent = GameObject.Find("wm_sjyhq_UIGrid").transform;

                    // A lookup by name works here because the old rows with the same names were
                    // destroyed before the reply came back.
                    GameObject item = GameObject.Find(o.name);
                    UILabel dian_name = GameObject.Find(o.name + "/dianming").GetComponent<UILabel>();
                    dian_name.text = (string)jdItems[i]["店名"];
                    UILabel xxdz = GameObject.Find(o.name + "/dizhi").GetComponent<UILabel>();
                    xxdz.text = (string)jdItems[i]["详细地址"];
                    UILabel yhq_price = GameObject.Find(o.name + "/yhjia").GetComponent<UILabel>();
                    yhq_price.text = (string)jdItems[i]["优惠价格"];

                    yhq_sj_nrdj chuancan = GameObject.Find(o.name).GetComponent<yhq_sj_nrdj>();
                    chuancan.tu_name = (string)jdItems[i]["图片"];
                    chuancan.sjd_name = (string)jdItems[i]["店名"];
                    chuancan.sj_tel = (string)jdItems[i]["手机"];
                    chuancan.yhqID = (string)jdItems[i]["优惠券ID"];
                    chuancan.xf_tishi = (string)jdItems[i]["消费提醒"];
                    chuancan.sj_address = (string)jdItems[i]["详细地址"];
                    chuancan.price = (string)jdItems[i]["优惠价格"];

                    // Parked far off-screen until the grid reposition requested below lays it out.
                    item.transform.localPosition = new Vector3(1000, 10000, 0);
                    item.transform.localScale = new Vector3(1, 1, 1);
                    count++;
                    grid.repositionNow = true;
                    // Starts the row's image download in yhq_sj_nrdj.
                    GameObject.Find(o.name).SendMessage("sj_sjnrjz");
                }   
            }
            else if (jdItems.Count >= 15)
            {
                count = 1;
                for (int i = 0; i < jdItems.Count; i++)
                {
                    GameObject o = (GameObject)Instantiate(Resources.Load("sj_youhuiquan"));
                    o.name = "item" + count;
                    o.transform.parent = GameObject.Find("wm_sjyhq_UIGrid").transform;

                    GameObject item = GameObject.Find(o.name);
                    UILabel dian_name = GameObject.Find(o.name + "/dianming").GetComponent<UILabel>();
                    dian_name.text = (string)jdItems[i]["店名"];
                    UILabel xxdz = GameObject.Find(o.name + "/dizhi").GetComponent<UILabel>();
                    xxdz.text = (string)jdItems[i]["详细地址"];
                    UILabel yhq_price = GameObject.Find(o.name + "/yhjia").GetComponent<UILabel>();
                    yhq_price.text = (string)jdItems[i]["优惠价格"];

                    yhq_sj_nrdj chuancan = GameObject.Find(o.name).GetComponent<yhq_sj_nrdj>();
                    chuancan.tu_name = (string)jdItems[i]["图片"];
                    chuancan.sjd_name = (string)jdItems[i]["店名"];
                    chuancan.sj_tel = (string)jdItems[i]["手机"];
                    chuancan.yhqID = (string)jdItems[i]["优惠券ID"];
                    chuancan.xf_tishi = (string)jdItems[i]["消费提醒"];
                    chuancan.sj_address = (string)jdItems[i]["详细地址"];
                    chuancan.price = (string)jdItems[i]["优惠价格"];

                    item.transform.localPosition = new Vector3(1000, 10000, 0);
                    item.transform.localScale = new Vector3(1, 1, 1);
                    count++;
                    grid.repositionNow = true;
                    GameObject.Find(o.name).SendMessage("sj_sjnrjz");
                }
                yield return new WaitForSeconds(0.01f);
                GameObject jzgd = (GameObject)Instantiate(Resources.Load("yhqsj_jzgd"));
                jzgd.name = "sjtg_jzgd";
                jzgd.transform.parent = GameObject.Find("wm_sjyhq_UIGrid").transform;
                GameObject tg_jzgd = GameObject.Find(jzgd.name);
                int zishu = sp_list.transform.childCount;
                // Places the load-more row below the last item at 202 per row: with 15 items plus
                // the new row, childCount is 16 and y = -(16-2)*202-145 = -2973.
                int y = -(zishu - 2) * 202 - 145;
                tg_jzgd.transform.localScale = new Vector3(1, 1, 1);
                tg_jzgd.transform.localPosition = new Vector3(0, y, 0);
            }
            else
            {
                tishi_xiaoxi.gameObject.SetActive(true);
                tishi_xiaoxi.text = "暂无信息";
            }
        }
        else
        {
            tishi_xiaoxi.gameObject.SetActive(true);
            tishi_xiaoxi.text = "网络不给力";
        }

    }
}
