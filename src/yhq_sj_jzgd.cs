/*
 * Appends the next page of merchant coupons to the grid that tg_jz_shangjia filled, using the same
 * VoucherList request, region and keyword. tg_jz_shangjia sets page to 2 and keyword on each fresh
 * load, and every successful request moves page on by one. New rows continue the item names from
 * count, and the old load-more row is removed once a reply arrives. A full page of 15 adds a new
 * load-more row at the bottom, so the row keeps moving down until a short page ends the list.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class yhq_sj_jzgd : MonoBehaviour
{
    public UIGrid grid;
    public string keyword;
  /// <summary>
  /// Next page to request; it is sent and then advanced, so after page 2 it holds 3.
  /// </summary>
  public  int page = 2;
  /// <summary>
  /// Number for the next row name; 16 carries on after item1 to item15 from the first page.
  /// </summary>
  public  int count = 16;
    /// <summary>
    /// Defaults only; overwritten from diqu_xinxi before every request.
    /// </summary>
    string Province = "0";
    string City = "0";
    string County = "魏都区";
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator jzgengduo()
    {
        // The region is re-read for each page, so a region change between pages goes into the next
        // request.
        diqu_xinxi zhengtixinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();

        Province = zhengtixinxi.sheng;
        City = zhengtixinxi.shi;
        County = zhengtixinxi.xian;

        dizhi lujing = new dizhi();
        string jiekou = lujing.jiekou;
        WWWForm form = new WWWForm();
        form.AddField("key", lujing.key_jiekou);
        form.AddField("type", "VoucherList");
        form.AddField("KeyWord", keyword);
        form.AddField("Field", "商家ID");
        form.AddField("OrderType", "Desc");
        form.AddField("Page", page);
        form.AddField("PageSize", "15");
        page++;
        form.AddField("Province", Province);
        form.AddField("City", City);
        form.AddField("County", County);
        WWW w1 = new WWW(jiekou, form);
        yield return w1;
        Debug.Log(w1.text);
        // A failed request keeps the "load more" row and this page, so a further tap asks again.
        if (w1.error != null)
        {
            page--;
            yield break;
        }
        // Reached only on success: the old load-more row is removed here even when the page turns
        // out empty, so an empty reply leaves no load-more row.
        GameObject jzgd_xs = GameObject.Find("sjtg_jzgd");
        if (jzgd_xs != null)
        {
            // Destroy is deferred; the 0.01 second wait below lets it finish, so the name lookup
            // for the new row of the same name finds the new one.
            DestroyObject(jzgd_xs);
        }
        if (w1.error == null)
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
            canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
            canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");


            // Same markup clean-up as the first page before parsing.
            JsonData jd = JsonMapper.ToObject(canshuo);

            JsonData jdItems = jd["MerList"];
            // From 1 to 14 rows ends the list with no load-more row; 15 or more appends a new one;
            // 0 adds nothing.
            if (jdItems.Count < 15 && jdItems.Count > 0)
            {
                for (int i = 0; i < jdItems.Count; i++)
                {
                    GameObject o = (GameObject)Instantiate(Resources.Load("sj_youhuiquan"));
                    // Names go on from count, such as item16 to item30 for page 2, so path lookups
                    // like "item16/dianming" reach the new row.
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
                    // Parked off-screen until the grid reposition lays it out; sj_sjnrjz then
                    // starts its image download.
                    item.transform.localPosition = new Vector3(1000, 10000, 0);
                    item.transform.localScale = new Vector3(1, 1, 1);
                    count++;
                    grid.repositionNow = true;
                   
                    GameObject.Find(o.name).SendMessage("sj_sjnrjz");
                }
            }
            else if (jdItems.Count >= 15)
            {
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
                GameObject sp_list = GameObject.Find("wm_sjyhq_UIGrid");
                int zishu = sp_list.transform.childCount;
                // Same placement as the first page at 202 per row: after two full pages there are
                // 30 rows plus the new load-more row, so childCount is 31 and y = -(31-2)*202-145
                // = -6003.
                int y = -(zishu - 2) * 202 - 145;
                tg_jzgd.transform.localScale = new Vector3(1, 1, 1);
                tg_jzgd.transform.localPosition = new Vector3(0, y, 0);
            }
        }

    }
}
