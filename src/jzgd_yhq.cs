/*
 * Appends the next page of the user's vouchers to the grid that jizai_yhq filled. jiazaimore posts
 * a UserVoucherDetail request for the current page and moves page forward. On success it removes
 * the current load-more row and adds one userhuode_yhq row per entry, named from count onward. A
 * full page also gets a new load-more row. jizai_yhq resets page to 2 and count to 16 before its
 * own first-page load, so the two stay in step.
 */
using UnityEngine;
using System.Collections;

public class jzgd_yhq : MonoBehaviour
{
    public UIGrid grid;
    string username;
    /// <summary>
    /// Posted as IsUse on every page this loader requests.
    /// </summary>
    public int IsUsed;
    /// <summary>
    /// Number given to the next row's name; 16 follows the 15 rows of the first page.
    /// </summary>
    public int count = 16;
    /// <summary>
    /// The next page to request; it advances once per request and steps back when the request
    /// fails.
    /// </summary>
    public int page = 2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator jiazaimore()
    {
        Person_Msg aaaa = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        username = aaaa.username;
        dizhi lujing = new dizhi();
        //设置接口                
        string jiekou = lujing.jiekou;
        //接口地址
        WWWForm form = new WWWForm();
        form.AddField("key", lujing.key_jiekou);
        form.AddField("type", "UserVoucherDetail");
        form.AddField("Uname", username);
        form.AddField("Field", "商家ID");
        form.AddField("OrderType", "Desc");
        form.AddField("Page", page);
        form.AddField("IsUse", IsUsed);
        form.AddField("PageSize", "15");
        // page moves forward before the reply arrives, so a request for page 2 leaves page at 3.
        page++;
        WWW w1 = new WWW(jiekou, form);
        yield return w1;
        // A failed request keeps the load-more row and this page, so a further tap asks again.
        if (w1.error != null)
        {
            page--;
            yield break;
        }
        // The old load-more row is removed once the transfer has no error, even if the reply then
        // lacks "200".
        GameObject haizai = GameObject.Find("user_yhq_jzgd");
        if (haizai != null)
        {
            Destroy(haizai);
        }
        if (w1.error == null)
        {
            Debug.Log(w1.text);
            // As on the first page, any reply text containing "200" counts as success.
            if (w1.text.Contains("200"))
            {
                string canshuo = w1.text;
                // Same replacements as the first page: tags are dropped and entities become
                // characters or NGUI markup.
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
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(canshuo);
                LitJson.JsonData jdItems = jd["MerList"];
                // Fewer than 15 entries ends the list, so no new load-more row is made.
                if (jdItems.Count < 15 && jdItems.Count > 0)
                {
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = (GameObject)Instantiate(Resources.Load("userhuode_yhq"));
                        // count carries over across pages and is only increased in this file, so
                        // page 2 names its rows item16 to item30.
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_huodeyouhu").transform;
                        GameObject item = GameObject.Find(o.name);
                        UILabel dian_name = GameObject.Find(o.name + "/dianming").GetComponent<UILabel>();
                        dian_name.text = (string)jdItems[i]["店名"];
                        UILabel xxdz = GameObject.Find(o.name + "/dizhi").GetComponent<UILabel>();
                        xxdz.text = (string)jdItems[i]["详细地址"];
                        UILabel yhq_price = GameObject.Find(o.name + "/yhjia").GetComponent<UILabel>();
                        yhq_price.text = (string)jdItems[i]["优惠价格"];

                        userhave_yhq_dj chuancan = GameObject.Find(o.name).GetComponent<userhave_yhq_dj>();
                        chuancan.shiyongzhuantai = (string)jdItems[i]["状态"];
                        chuancan.price = (string)jdItems[i]["优惠价格"];
                        chuancan.sjd_name = (string)jdItems[i]["店名"];
                        chuancan.sj_tel = (string)jdItems[i]["手机"];
                        chuancan.yhqID = (string)jdItems[i]["序列号"];
                        chuancan.xiaofeitishi = (string)jdItems[i]["消费提醒"];
                        chuancan.sj_address = (string)jdItems[i]["详细地址"];
                        chuancan.riqi = (string)jdItems[i]["时间"];
                        chuancan.mingxiID = (string)jdItems[i]["明细ID"];
                        item.transform.localPosition = new Vector3(1000f, 10000f, 0f);
                        item.transform.localScale = new Vector3(1, 1, 1);
                        count++;
                        grid.repositionNow = true;
                    }
                }
                else if (jdItems.Count == 0)
                {
                }
                else if (jdItems.Count >= 15)
                {
                    // A full page of 15 adds the rows and then a fresh load-more row for the next
                    // page.
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = (GameObject)Instantiate(Resources.Load("userhuode_yhq"));
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_huodeyouhu").transform;
                        GameObject item = GameObject.Find(o.name);
                        UILabel dian_name = GameObject.Find(o.name + "/dianming").GetComponent<UILabel>();
                        dian_name.text = (string)jdItems[i]["店名"];
                        UILabel xxdz = GameObject.Find(o.name + "/dizhi").GetComponent<UILabel>();
                        xxdz.text = (string)jdItems[i]["详细地址"];
                        UILabel yhq_price = GameObject.Find(o.name + "/yhjia").GetComponent<UILabel>();
                        yhq_price.text = (string)jdItems[i]["优惠价格"];

                        userhave_yhq_dj chuancan = GameObject.Find(o.name).GetComponent<userhave_yhq_dj>();
                        chuancan.shiyongzhuantai = (string)jdItems[i]["状态"];
                        chuancan.price = (string)jdItems[i]["优惠价格"];
                        chuancan.sjd_name = (string)jdItems[i]["店名"];
                        chuancan.sj_tel = (string)jdItems[i]["手机"];
                        chuancan.yhqID = (string)jdItems[i]["序列号"];
                        chuancan.xiaofeitishi = (string)jdItems[i]["消费提醒"];
                        chuancan.sj_address = (string)jdItems[i]["详细地址"];
                        chuancan.riqi = (string)jdItems[i]["时间"];
                        chuancan.mingxiID = (string)jdItems[i]["明细ID"];
                        // Parked off to the side until the grid's next reposition places it.
                        item.transform.localPosition = new Vector3(1000f, 10000f, 0f);
                        item.transform.localScale = new Vector3(1, 1, 1);
                        count++;
                        grid.repositionNow = true;
                    }

                    // Waiting lets the old load-more row's Destroy take effect, so it is not
                    // counted below.
                    yield return new WaitForSeconds(0.01f);
                    GameObject jzgd = (GameObject)Instantiate(Resources.Load("yhquser_jgd"));
                    jzgd.name = "user_yhq_jzgd";
                    jzgd.transform.parent = GameObject.Find("UIGrid_huodeyouhu").transform;
                    GameObject tg_jzgd = GameObject.Find(jzgd.name);
                    GameObject sp_list = GameObject.Find("UIGrid_huodeyouhu");
                    int zishu = sp_list.transform.childCount;
                    // After page 2 the grid holds 30 rows plus the new load-more row, so zishu =
                    // 31 and y = -29 * 180 - 135 = -5355.
                    int y = -(zishu - 2) * 180 - 135;
                    tg_jzgd.transform.localScale = new Vector3(1, 1, 1);
                    tg_jzgd.transform.localPosition = new Vector3(0, y, 0);
                }
            }
            else
            {
                // A reply without "200" leaves the list with no load-more row.
                Debug.Log("youcuowu");
            }
        }

    }
}
