/*
 * Appends the next page of orders to the UIGrid_scorders list each time the load-more button is
 * clicked. jiazai_orders removes the current button, increments page, requests that page of
 * ShopOrderList for the status in leixing, and adds one sc_ygorder row per result, numbering rows
 * from count. When the tab changes, disc_psz and djsc_ysongda reset page to 1 and count to 21, so
 * appended rows start at item21 and do not clash with item1 to item20 from jz_userorder. A full
 * page of 20 adds a new button at the end.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jzgd_userorder : MonoBehaviour {
    public UIGrid grid;
    /// <summary>
    /// Number of the next appended row; it keeps growing across calls until a tab resets it.
    /// </summary>
    public int count;
    /// <summary>
    /// Last page loaded; it is incremented before each request, so the first call asks for page 2.
    /// </summary>
    public int page;
    public string leixing;
	// Use this for initialization
	void Start () {
	
	}
   IEnumerator jiazai_orders()
    {
        GameObject order_jzgd = GameObject.Find("order_jzgd");
               if(order_jzgd!=null)
        {
            // The old button is destroyed at the end of this frame, so it no longer counts among
            // the children when they are counted after the request.
            Destroy(order_jzgd);
        }
        page = page + 1;
        Person_Msg aa = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        GameObject sp_list = GameObject.Find("UIGrid_scorders");
        dizhi url = new dizhi();
        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "ShopOrderList");
        form.AddField("Uid", aa.username);
        form.AddField("Status", leixing);
        form.AddField("Field", "订单ID");
        form.AddField("OrderType", "Desc");
        form.AddField("Page", page);
        form.AddField("PageSize", 20);
        WWW wq = new WWW(url.jiekou, form);
        yield return wq;
        // On an error or a reply without "200", no rows and no new button are added and no message
        // is shown.
        if (wq.error == null)
        {
            Debug.Log(wq.text);
            if (wq.text.Contains("200"))
            {
                string canshuo = wq.text;
                canshuo = canshuo.Replace("<p>", string.Empty);
                canshuo = canshuo.Replace("<div>", string.Empty);
                canshuo = canshuo.Replace("&nbsp;", " ");
                canshuo = canshuo.Replace("</p>", string.Empty);
                canshuo = canshuo.Replace("</div>", string.Empty);
                canshuo = canshuo.Replace("<br/>", "\r");
                canshuo = canshuo.Replace("&hellip;", "…");
                canshuo = canshuo.Replace("&amp;", "&");
                canshuo = canshuo.Replace("&mdash;", "-");
                canshuo = canshuo.Replace("&ldquo;", "“");
                canshuo = canshuo.Replace("&rdquo;", "”");
                canshuo = canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
                canshuo = canshuo.Replace("、", " [b][sub].[/sub][/b] ");
                canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
                canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");
                JsonData jd = JsonMapper.ToObject(canshuo);
                JsonData jdItems = jd["MerMsg"];
                // Rows are built the same way as in jz_userorder, but their names come from count
                // rather than from the loop index.
                if (jdItems.Count <= 20 && jdItems.Count > 0)
                {
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = Instantiate(Resources.Load("scyg/sc_ygorder")) as GameObject;
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_scorders").transform;

                        GameObject item = GameObject.Find(o.name);

                        UILabel name = GameObject.Find(o.name + "/shopname").GetComponent<UILabel>();
                        name.text = (string)jdItems[i]["店名"];

                        UILabel content = GameObject.Find(o.name + "/content").GetComponent<UILabel>();
                         if (jdItems[i]["签封号"].ToString().Length < 3)
                        {
                            content.text = "配送中还未签封";
                        }
                        else
                        {
                            content.text = "签封号："+(string)jdItems[i]["签封号"];
                        }
                        UILabel zt = GameObject.Find(o.name + "/zt").GetComponent<UILabel>();
                        if (leixing == "未配送")
                        {
                            zt.text = "配送中";
                        }
                        else
                        {
                            zt.text = "已送达";
                        }

                        UILabel price = GameObject.Find(o.name + "/price").GetComponent<UILabel>();
                        price.text = "￥：" + (string)jdItems[i]["订单总价"];
                        orders_item chuancan = GameObject.Find(o.name).GetComponent<orders_item>();
                        chuancan.order_numb = (string)jdItems[i]["订单号"];
                        chuancan.leixing = leixing;
                        item.transform.localPosition = new Vector3(1000, 10000, 0);
                        item.transform.localScale = new Vector3(1f, 1f, 1f);
                        count++;
                        grid.repositionNow = true;
                    }
                }
                // A full page means more orders may exist, so another button is appended.
                if (jdItems.Count == 20)
                {
                    yield return new WaitForSeconds(.01f);
                    GameObject jzgd = Instantiate(Resources.Load("scyg/orderjzgd")) as GameObject;
                    jzgd.name = "order_jzgd";
                    jzgd.transform.parent = GameObject.Find("UIGrid_scorders").transform;
                    GameObject zc_jzgd = GameObject.Find(jzgd.name);
                    int zishu = sp_list.transform.childCount;
                // After a second page, the grid holds 20 + 20 rows plus the new button, so zishu
                // is 41 and y = -(41-2)*180-130 = -7150.
                float y = -(zishu - 2) * 180-130;
                zc_jzgd.transform.localScale = new Vector3(1f, 1f, 1f);
                zc_jzgd.transform.localPosition = new Vector3(0f, y, 0f);
                }
            }
            
        }
    }
	}
