/*
 * Loads the goods of one order into the UIGrid_scgoodspayd detail list. scoderto_xiangqing sets
 * order_numb and leixing and then sends jiazai, which clears the list and posts a ShopDetailList
 * request with the order number as Gid. It then builds one sc_ygsp row per entry in MerList,
 * showing the name, the quantity with unit price, and the seal number. Each row's zx_goodsitem
 * receives the product id and name, and rows get their qupingjia child hidden when leixing is
 * "未配送".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class jiaza_yggoods : MonoBehaviour
{
    public UILabel tishi;
    public UIGrid grid;
    /// <summary>
    /// Numbers the rows so they are named item1, item2 and so on; the labels are found by path
    /// through that name, so each name must be unique in the scene.
    /// </summary>
    int count;
    public UIPanel scroe_view;
    public string order_numb;
    public string leixing;
    public GameObject zzjz;
    IEnumerator jiazai()
    {
        zzjz.SetActive(true);
        tishi.gameObject.SetActive(false);
        // Resets the scroll panel to a fixed clip offset and position, so a newly opened order is
        // shown from its first row.
        scroe_view.clipOffset = new Vector2(0f, -74.16003f);
        scroe_view.gameObject.transform.localPosition = new Vector3(0f, -41.83997f, 0f);
        GameObject sp_list = GameObject.Find("UIGrid_scgoodspayd");
        if (sp_list.transform.childCount > 0)
        {
            // Destroy only takes effect at the end of the frame, so the children keep their
            // indices during this loop; they are gone by the time the request below returns and
            // new rows are added.
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                Destroy(go);
            }
        }

        dizhi url = new dizhi();
        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "ShopDetailList");
        form.AddField("Gid", order_numb);
        WWW wq = new WWW(url.jiekou, form);
        yield return wq;

        zzjz.SetActive(false);
        if (wq.error == null)
        {
            Debug.Log(wq.text);
            // Any response text containing "200" counts as success; other text shows a network
            // message instead.
            if (wq.text.Contains("200"))
            {
                // Strips paragraph and div tags, turns HTML entities into characters, and wraps 。,
                // 、 and &middot; in NGUI bold sub- or superscript markup before parsing, so the
                // text fields arrive ready for the labels.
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
                JsonData jdItems = jd["MerList"];
                if (jdItems.Count > 0)
                {
                    count = 1;
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = Instantiate(Resources.Load("scyg/sc_ygsp")) as GameObject;
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_scgoodspayd").transform;

                        // GameObject.Find returns the first active object with this name, which is
                        // why row names must not repeat.
                        GameObject item = GameObject.Find(o.name);

                        UILabel name = GameObject.Find(o.name + "/name").GetComponent<UILabel>();
                        name.text = (string)jdItems[i]["商品名称"];

                        UILabel shu = GameObject.Find(o.name + "/count").GetComponent<UILabel>();
                        // For example, a 数量 of 2 and a 单价 of 3.5 give the text "x2   ￥：3.5".
                        shu.text = "x" + jdItems[i]["数量"].ToString() + "   ￥：" + jdItems[i]["单价"].ToString();

                        UILabel price = GameObject.Find(o.name + "/price").GetComponent<UILabel>();
                        // A seal value shorter than three characters, such as an empty string,
                        // shows the not-yet-sealed text instead of a number.
                        if (jdItems[i]["签封号"].ToString().Length < 3)
                        {
                            price.text = "配送中还未签封";
                        }
                        else
                        {
                            price.text = "签封号："+(string)jdItems[i]["签封号"];
                        }
                        if (leixing == "未配送")
                        {
                            GameObject qpj = GameObject.Find(o.name +"/qupingjia");
                            qpj.SetActive(false);
                        }
               
                    zx_goodsitem chuancan = GameObject.Find(o.name).GetComponent<zx_goodsitem>();
                        chuancan.goodId = jdItems[i]["产品ID"].ToString();
                        chuancan.good_name= jdItems[i]["商品名称"].ToString();
                        // Each new row is parked far off screen and placed by the grid's
                        // reposition, which repositionNow requests for the grid's next update.
                        item.transform.localPosition = new Vector3(1000, 10000, 0);
                        item.transform.localScale = new Vector3(1f, 1f, 1f);
                        count++;
                        grid.repositionNow = true;
                    }
                }
                else if(jdItems.Count==0)
                {
                    tishi.gameObject.SetActive(true);
                    tishi.text = "暂无信息";
                }

            }
            else
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "网络错误";
            }
        }
        else
        {
            tishi.gameObject.SetActive(true);
            tishi.text = "网络错误，请检查网络";
        }


    }
}
