/*
 * Loads the first page of the user's vouchers and rebuilds the voucher grid from it.
 * jizazaiyouhuiquan resets the jzgd_yhq loader to page 2 and item number 16, clears the grid and
 * the scroll position, then posts a UserVoucherDetail request for up to 15 entries. Each returned
 * entry becomes a userhuode_yhq row whose labels and userhave_yhq_dj fields are filled from the
 * JSON. A full page of 15 also adds a load-more row at the bottom. meiyoujiegou is shown for an
 * empty list, a reply without "200", or a network error.
 */
using UnityEngine;
using System.Collections;

public class jizai_yhq : MonoBehaviour
{

    public UIGrid grid;
    string username;
    public UIPanel xilaliebiao;
    /// <summary>
    /// Posted as the IsUse field of the first-page request; jzgd_yhq keeps its own IsUsed for later
    /// pages.
    /// </summary>
    public int IsUsed;
    public GameObject meiyoujiegou;
    /// <summary>
    /// Number used in row names item1, item2 and so on; reset to 1 before each rebuild.
    /// </summary>
    public int count = 1;

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator jizazaiyouhuiquan()
    {

        jzgd_yhq jjj = GameObject.Find("jzgd_user_yhq").GetComponent<jzgd_yhq>();
        // Page 1 is fetched here, so the load-more loader starts at page 2 and names its rows from
        // item16 onward, after the 15 made here.
        jjj.page = 2;
        jjj.count = 16;
        meiyoujiegou.SetActive(false);
        Person_Msg renxinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        username = renxinxi.username;
        // Zero clip offset and zero panel position scroll the list back to its start.
        xilaliebiao.clipOffset = new Vector2(0, 0);
        xilaliebiao.gameObject.transform.localPosition = new Vector3(0, 0, 0);

        GameObject sp_list = GameObject.Find("UIGrid_huodeyouhu");
        // Destroy takes effect at the end of the frame, so childCount stays fixed during this
        // loop; the old rows are gone by the time the request returns.
        if (sp_list.transform.childCount > 0)
        {
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                Destroy(go);
            }
        }
        dizhi lujing = new dizhi();
        //设置接口                
        string jiekou = lujing.jiekou;
        //接口地址
        WWWForm form = new WWWForm();
        form.AddField("key", lujing.key_jiekou);
        form.AddField("type", "UserVoucherDetail");

        form.AddField("Uname", username);
        form.AddField("IsUse", IsUsed);
        form.AddField("Field", "商家ID");
        form.AddField("OrderType", "Desc");
        form.AddField("Page", 1);
        // Page 1 with PageSize 15; the reply's entry count decides below whether a load-more row
        // follows.
        form.AddField("PageSize", "15");
        WWW w1 = new WWW(jiekou, form);
        yield return w1;
        Debug.Log(w1.text);
        if (w1.error == null)
        {
            Debug.Log(w1.text);
            // Any reply text containing "200" is treated as success.
            if (w1.text.Contains("200"))
            {
                string canshuo = w1.text;
                // HTML tags and entities are replaced before parsing, turning them into plain
                // characters or NGUI markup; for example "&amp;" becomes "&".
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
                // Fewer than 15 entries means the whole list fits on this page, so no load-more
                // row is added.
                if (jdItems.Count < 15 && jdItems.Count > 0)
                {
                    count = 1;
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        // Each row is loaded from Resources and named so that path lookups such as
                        // item3/dianming reach its labels, then parented to the grid.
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

                        // These fields carry the entry's data to the row's own component; mingxiID
                        // is the value the delete flow later posts as MxID.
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
                        // The row is parked far away and scaled to 1 after reparenting;
                        // repositionNow makes the UIGrid lay it out on its next update.
                        item.transform.localPosition = new Vector3(1000f, 10000f, 0f);
                        item.transform.localScale = new Vector3(1, 1, 1);
                        count++;
                        grid.repositionNow = true;
                    }
                }
                else if (jdItems.Count == 0)
                {
                    meiyoujiegou.SetActive(true);
                }
                else if (jdItems.Count >= 15)
                {
                    count=1;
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
                        item.transform.localPosition = new Vector3(1000f, 10000f, 0f);
                        item.transform.localScale = new Vector3(1, 1, 1);
                        count=count+1;
                        grid.repositionNow = true;
                    }

                    // The short wait lets the grid reposition the new rows before the load-more
                    // row is placed.
                    yield return new WaitForSeconds(0.01f);
                    GameObject jzgd = (GameObject)Instantiate(Resources.Load("yhquser_jgd"));
                    // jzgd_yhq looks up and destroys the load-more row by this name before adding
                    // the next page.
                    jzgd.name = "user_yhq_jzgd";
                    jzgd.transform.parent = GameObject.Find("UIGrid_huodeyouhu").transform;
                    GameObject tg_jzgd = GameObject.Find(jzgd.name);
                    int zishu = sp_list.transform.childCount;
                    // zishu counts the 15 rows plus this new row, so y = -(16 - 2) * 180 - 135 =
                    // -2655.
                    int y = -(zishu - 2) * 180 - 135;
                    tg_jzgd.transform.localScale = new Vector3(1, 1, 1);
                    tg_jzgd.transform.localPosition = new Vector3(0, y, 0);
                }
            }
            else
            {
                // A reply without "200" is shown the same way as an empty list.
                meiyoujiegou.SetActive(true);
                Debug.Log("youcuowu");
            }
        }
        else
        {
            meiyoujiegou.SetActive(true);
        }
    }
}
