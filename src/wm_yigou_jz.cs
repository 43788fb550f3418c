/*
 * Loads the first page of the user's order list for status zhuangtai into the UIGrid_useryigou
 * grid. jz_wm_yg shows zajz while the request runs and resets the wm_yg_jzgd loader to page 2 and
 * item 21. It then clears the old rows and the scroll position and posts a UserOrderlList request
 * for 20 orders. Each order becomes a ygwm_dd row with the shop name, seal number, total and a
 * status text, and its order number goes to the row's wmygdd_item. Exactly 20 entries add a
 * load-more row, while an empty list or a network error shows a message in tishi_meiyou.
 */
using UnityEngine;
using System.Collections;

public class wm_yigou_jz : MonoBehaviour
{
    string username;
    public UIPanel xilaliebiao;
    public UIGrid grid;
    public UILabel tishi_meiyou;
    /// <summary>
    /// Posted as Stic, chooses the status text on each row, and is copied to the load-more loader.
    /// </summary>
    public string zhuangtai;
    public GameObject zajz;
    /// <summary>
    /// Number used in row names item1, item2 and so on; reset to 1 for each rebuild.
    /// </summary>
    int count = 1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator jz_wm_yg()
    {
        zajz.SetActive(true);
        tishi_meiyou.gameObject.SetActive(false);

        Person_Msg renxinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        username = renxinxi.username;

        wm_yg_jzgd chongdingyi = GameObject.Find("user_yg_jzgd").GetComponent<wm_yg_jzgd>();
        // This load fetches page 1 of 20, so the loader continues at page 2 with rows named from
        // item21.
        chongdingyi.count = 21;
        chongdingyi.Page = 2;
        chongdingyi.zhuangtai = zhuangtai;


        // These fixed offsets put the scroll view back at a set starting position.
        xilaliebiao.clipOffset = new Vector2(0, -7.290009f);
        xilaliebiao.gameObject.transform.localPosition = new Vector3(0, 6.999969f, 0);
        GameObject sp_list = GameObject.Find("UIGrid_useryigou");
        if (sp_list.transform.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed while the
            // loop runs.
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                Destroy(go);
            }
        }

        dizhi url = new dizhi();
        //设置接口                
        string jiekou = url.jiekou;
        //接口地址
        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "UserOrderlList");//订单列表
        form.AddField("Iso", 0);//外卖0餐饮1
        form.AddField("Stic", zhuangtai);//订单状态1完成0没完成
        form.AddField("Uid", username);//用户名
        form.AddField("Field", "订单ID");//排序
        form.AddField("OrderType", "desc");//增减序
        form.AddField("Page", "1");
        form.AddField("PageSize", "20");
        WWW w1 = new WWW(jiekou, form);
        yield return w1;
        // zajz is hidden as soon as the transfer ends, whatever its result.
        zajz.SetActive(false);

        if (w1.error == null)
        {
            Debug.Log(w1.text);
            // Any reply text containing "200" is treated as success.
            if (w1.text.Contains("200"))
            {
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
                // Unlike the voucher lists, this also wraps every 。 and 、 in NGUI subscript
                // markup.
                canshuo = canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
                canshuo = canshuo.Replace("、", " [b][sub].[/sub][/b] ");
                canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
                canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(canshuo);
                LitJson.JsonData jdItems = jd["MerList"];
                // One to 20 entries build rows; the load-more check below is a separate test.
                if (jdItems.Count <= 20 && jdItems.Count > 0)
                {
                    count = 1;
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = (GameObject)Instantiate(Resources.Load("waimai/ygwm_dd"));
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_useryigou").transform;
                        GameObject item = GameObject.Find(o.name);

                        UILabel sj_name = GameObject.Find(o.name + "/sj_name").GetComponent<UILabel>();
                        sj_name.text = jdItems[i]["商家店名"].ToString();
                        UILabel qfh = GameObject.Find(o.name + "/qfh").GetComponent<UILabel>();
                        // A seal number shorter than 2 characters shows a fixed placeholder text
                        // instead.
                        if (jdItems[i]["签封号"].ToString().Length < 2)
                        {
                            qfh.text = "签封号:" + "未签封";
                        }
                        else
                        {
                            qfh.text = "签封号:" + jdItems[i]["签封号"].ToString();
                        }

                        UILabel price = GameObject.Find(o.name + "/price").GetComponent<UILabel>();
                        price.text = "￥：" + jdItems[i]["合计"].ToString();

                        UILabel zt = GameObject.Find(o.name + "/zt").GetComponent<UILabel>();
                        // Only a zhuangtai of "2", after trimming spaces, shows the delivered
                        // text; any other value shows the in-delivery text.
                        if (zhuangtai.Trim() != "2")
                        {
                            zt.text = "正在配送";
                        }
                        else
                        {
                            zt.text = "已送达";
                        }

                        wmygdd_item chuancan = GameObject.Find(o.name).GetComponent<wmygdd_item>();
                        chuancan.ordernumb = jdItems[i]["订单编号"].ToString();

                        item.transform.localPosition = new Vector3(1000f, 10000f, 0f);
                        item.transform.localScale = new Vector3(1, 1, 1);
                        count++;
                        grid.repositionNow = true;
                    }
                }
                else if (jdItems.Count == 0)
                {
                    tishi_meiyou.gameObject.SetActive(true);
                    tishi_meiyou.text = "暂无信息";
                }
                // Exactly 20 entries means a full page, so a load-more row named ygwm_jzgd is
                // added.
                if (jdItems.Count == 20)
                {
                    yield return new WaitForSeconds(0.02f);
                    GameObject jzgd = (GameObject)Instantiate(Resources.Load("waimai/ygwm_jzgd"));
                    jzgd.name = "ygwm_jzgd";
                    jzgd.transform.parent = GameObject.Find("UIGrid_useryigou").transform;
                    GameObject tg_jzgd = GameObject.Find(jzgd.name);
                    int zishu = sp_list.transform.childCount;
                    // Rows are spaced 182 apart here: with 20 rows plus this one, zishu = 21 and y
                    // = -19 * 182 - 136 = -3594.
                    int y = -(zishu - 2) * (180 + 2) - 136;
                    tg_jzgd.transform.localScale = new Vector3(1, 1, 1);
                    tg_jzgd.transform.localPosition = new Vector3(0, y, 0);

                }
            }
            else
            {
                // A reply without "200" only writes log lines and shows no message.
                Debug.Log(w1.text);
                Debug.Log("weizhicuowu");
            }
        }
        else
        {
            // A failed transfer shows the network message in place of the list.
            tishi_meiyou.gameObject.SetActive(true);
            tishi_meiyou.text = "网络不给力，请检查网络";
        }
    }

    static System.Text.RegularExpressions.MatchEvaluator _mEvaluator = new System.Text.RegularExpressions.MatchEvaluator((System.Text.RegularExpressions.Match m1) =>
    {
        return ((char)System.Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();
    });

    /// <summary>  
    /// 解码 \\u3456422 的unicode  
    /// </summary>  
    /// <param name="str"></param>  
    /// <returns></returns>  
    private string uncode(string str)
    {
        string outStr = string.Empty;
        Debug.Log(str);
        var reg = new System.Text.RegularExpressions.Regex(@"(?i)\\u([0-9a-f]{4})");
        outStr = reg.Replace(str, _mEvaluator);
        return outStr;
    }
}
