/*
 * Loads the next page of goods into UIGrid_goods when goods_jzgd is sent. It posts a GoodsList
 * query with the search text, the sort order from paixu, the region from diqu_xinxi and the raised
 * page number. Simple HTML tags and entities are stripped from the reply, some punctuation is
 * wrapped in NGUI markup, and each MerList entry becomes a good prefab whose good_onclick gets the
 * product data. A full page of 15 also adds a new sj_jzgd load-more row under the list.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jzgd_goodslist : MonoBehaviour {

    public UIGrid grid;
    public string flname;
    public string paixu;
    public int page = 1;
    /// <summary>
    /// Naming counter for new items; it keeps growing across pages so that every item name stays
    /// unique for GameObject.Find.
    /// </summary>
    public int count = 16;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator goods_jzgd()
    {
        GameObject sp_list = GameObject.Find("UIGrid_goods");
        diqu_xinxi address = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();


        //指向网址
        dizhi url = new dizhi();
        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "GoodsList");
        form.AddField("Search", flname);
        // paixu picks the order: "js" is price ascending, "jj" price descending, "xl" sold count
        // descending, and anything else sorts by title ascending.
        if (paixu == "js")
        {
            form.AddField("Field", "价格");
            form.AddField("OrderType", "asc");
        }
        else if (paixu == "jj")
        {
            form.AddField("Field", "价格");
            form.AddField("OrderType", "Desc");
        }
        else if (paixu == "xl")
        {
            form.AddField("Field", "已售");
            form.AddField("OrderType", "Desc");
        }
        else
        {
            form.AddField("Field", "标题");
            form.AddField("OrderType", "asc");
        }
        form.AddField("Province", address.sheng);
        form.AddField("City", address.shi);
        form.AddField("County", address.xian);
        //具体提交值
        page = page + 1;
        // page is raised before the request, and a failed request lowers it again below.
        form.AddField("Page", page);
        // PageSize 15 matches the checks below, which accept at most 15 entries and treat exactly
        // 15 as a sign that more pages follow.
        form.AddField("PageSize", 15);
        WWW wq = new WWW(url.jiekou, form);
        //读取返回数据
        yield return wq;


        //创建前，删除以前脚本
        // A network error keeps the row, and the next tap asks the same page again.
        GameObject haizi = GameObject.Find("sj_jzgd");
        if (haizi != null && wq.error == null)
        {
            Destroy(haizi);
        }

        Debug.Log(wq.text);
        //错误检测
        if (wq.error == null)
        {
            // As with the order upload, a reply is treated as good if "200" appears anywhere in
            // it.
            if (wq.text.Contains("200"))
            {

                string canshuo = wq.text;
                // The cleanup runs on the whole reply before parsing, so it also changes JSON text
                // fields such as titles and descriptions.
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
                // These insert NGUI BBCode, bold subscript or superscript, into the text that
                // labels show.
                canshuo = canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
                canshuo = canshuo.Replace("、", " [b][sub].[/sub][/b] ");
                canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
                canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");

                //读取强制json
                JsonData jd = JsonMapper.ToObject(canshuo);
                JsonData jdItems = jd["MerList"];
                // A reply with more than 15 entries adds no items at all.
                if (jdItems.Count <= 15 && jdItems.Count>0) {
                    //获取长度
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = (GameObject)Instantiate(Resources.Load("shangcheng/good"));
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_goods").transform;
                        GameObject item = GameObject.Find(o.name);

                        UILabel price = GameObject.Find(o.name + "/price").GetComponent<UILabel>();
                        // Joining JsonData to a string uses its text form, so a numeric price also
                        // shows here.
                        price.text = "￥：" + jdItems[i]["价格"];

                        UILabel name = GameObject.Find(o.name + "/name").GetComponent<UILabel>();
                        name.text = (string)jdItems[i]["标题"];


                        UILabel yunfei = GameObject.Find(o.name + "/yunfei").GetComponent<UILabel>();
                        yunfei.text = string.Empty;

                        UILabel yigou = GameObject.Find(o.name + "/Label").GetComponent<UILabel>();

                        if ((string)jdItems[i]["已售"] == string.Empty)
                        {
                            yigou.text = "已售：0";
                        }
                        else
                        {
                            yigou.text = "已售：" + jdItems[i]["已售"];
                        }

                        good_onclick chuancan = GameObject.Find(o.name).GetComponent<good_onclick>();
                        chuancan.goodid = (string)jdItems[i]["产品ID"];
                        chuancan.shopid = (string)jdItems[i]["商家用户名"];

                        chuancan.classid = (string)jdItems[i]["分类ID"];
                        chuancan.good_price = (string)jdItems[i]["价格"];
                        chuancan.good_name = (string)jdItems[i]["标题"];
                        chuancan.shop_transform_price = (string)jdItems[i]["配送费"];
                        chuancan.pic_url = (string)jdItems[i]["图片"];
                        chuancan.had_purch = (string)jdItems[i]["已售"];
                        chuancan.tixing = (string)jdItems[i]["消费提醒"];
                        chuancan.jianjie = (string)jdItems[i]["简介"];
                        // Placed off-screen at unit scale, and repositionNow has the grid lay it
                        // out.
                        item.transform.localPosition = new Vector3(1000, 10000, 0);
                        item.transform.localScale = new Vector3(1, 1, 1);

                        count = count + 1;
                        grid.repositionNow = true;
                        // jz_pic is sent to the new item after pic_url has been set.
                        GameObject.Find(o.name).SendMessage("jz_pic");

                    }

                }
                else if (jdItems.Count == 0)
                {
                }

                //获取长度
                if (jdItems.Count == 15)
                {
                    //速度卡主
                    yield return new WaitForSeconds(0.01f);
                    // The short wait lets the old sj_jzgd, destroyed above, go before a new row
                    // with the same name is looked up.
                    GameObject jzgd = (GameObject)Instantiate(Resources.Load("shangcheng/jzgd_goods"));
                    jzgd.name = "sj_jzgd";
                    jzgd.transform.parent = GameObject.Find("UIGrid_goods").transform;
                    GameObject zc_jzgd = GameObject.Find(jzgd.name);
                    //获取子类数量
                    int zishu = sp_list.transform.childCount;
                    // Places the row below the items using the child count, which includes the new
                    // row: 16 children give -(14)*182-135 = -2683.
                    int y = -(zishu - 2) * 182 - 135;
                    zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
                    zc_jzgd.transform.localPosition = new Vector3(0, y, 0);


                }



            }



        }
        else
        {
            // Only a transport error undoes the page increase; a reply without "200" keeps it.
            page = page - 1;
        }
    }

}
