/*
 * Loads the next page of a shop's product list and appends it under wm_sjsp_UIGrid, after the
 * first page that wm_dp_sp builds there. wm_dp_sp sets page to 1 and count to 21 before its own
 * load. Each sp_jzgd run therefore asks for the following page, and its items carry on the names
 * item21, item22 and so on after the first twenty. A page of exactly 20 items ends with a new
 * load-more object named wmspsp_jzgd. A shorter page adds none, so loading stops there.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class dpsp_jzgd : MonoBehaviour
{
    /// <summary>
    /// Its sj_name is sent as the Uid, so it must already hold the current shop before a page is
    /// requested.
    /// </summary>
    public wm_dp_sp dp_uname;
	public UIGrid grid;
    public int page = 1;
    /// <summary>
    /// Numeric suffix for the next item's name. Items are looked up again by that name, so it must
    /// not collide with names of items still in the grid.
    /// </summary>
    public int count = 16;
    
    IEnumerator sp_jzgd()
    {
        // The page is advanced before the request (and stepped back if the network fails). wm_dp_sp
        // resets it to 1, so the first call here asks for page 2.
        page++;
        dizhi lujing = new dizhi();
        string jiekou = lujing.jiekou;
        WWWForm form = new WWWForm();
        
		form.AddField ("key", lujing.key_jiekou);
        form.AddField("type", "MerMsg2");
        form.AddField("Uid", dp_uname.sj_name);
		form.AddField("TypeId", 1);
        form.AddField("Field", "发布时间");
        form.AddField("OrderType", "Desc");
        form.AddField("Page", page);
        // PageSize 20 must match the 20-item checks below: the load-more object only appears when
        // a page comes back exactly this full.
        form.AddField("PageSize", "20");

        WWW w1 = new WWW(jiekou, form);
        yield return w1;
        // The old load-more item is removed only after the response arrives, and kept on a network
        // failure so the page can be asked again. A new one is added at the end if the page came
        // back full.
        GameObject jzgdd = GameObject.Find("wmspsp_jzgd");
        if (jzgdd != null && w1.error == null)
        {
            Destroy(jzgdd);
        }
        yield return new WaitForSeconds(0.1f);

        if (w1.error != null)
        {
            page--;
        }
        else if (w1.text.Contains("200"))
        {
            // Any reply whose text contains "200" anywhere counts as success. Other replies keep
            // the advanced page and add neither items nor a load-more object.
            Debug.Log(w1.text);
            JsonData jd = JsonMapper.ToObject(w1.text);
            JsonData jdItems = jd["MerMsg"];
           

            // A reply with more than 20 entries adds no items. It also gets no load-more object,
            // because that needs exactly 20.
            if (jdItems.Count > 0 && jdItems.Count <= 20)
            {
                for (int i = 0; i < jdItems.Count; i++)
                {
                    GameObject o = (GameObject)Instantiate(Resources.Load("waimai_sp"));

                    o.name = "item" + count;

                    o.transform.parent = GameObject.Find("wm_sjsp_UIGrid").transform;

                    // The lookup uses the name just assigned, so item names must be unique among
                    // active objects for this and the finds below to hit the new item.
                    GameObject item = GameObject.Find(o.name);

                    int shijian_xs = System.DateTime.Now.Hour;

                    // Outside 9:00 to 21:59 device local time, the price button is tinted gray and
                    // its collider is turned off, so the item cannot be clicked.
                    if (shijian_xs >= 9 && shijian_xs < 22)
                    {

                    }
                    else
                    {
                        BoxCollider pengzhuang = GameObject.Find(o.name + "/price_button").GetComponent<BoxCollider>();
                        pengzhuang.enabled = false;

                        UISprite bejing_bc = GameObject.Find(o.name + "/price_button").GetComponent<UISprite>();
						bejing_bc.color = Color.gray;
                    }

                    UILabel jiage = GameObject.Find(o.name + "/price_button/price").GetComponent<UILabel>();
                    jiage.text = (string)jdItems[i]["价格"];

                    waimai_liebiao sp_liebiao = GameObject.Find(o.name).GetComponent<waimai_liebiao>();
                    sp_liebiao.sp_Id = (string)jdItems[i]["信息ID"];

                    UILabel dian_name = GameObject.Find(o.name + "/sp_name").GetComponent<UILabel>();
                    dian_name.text = (string)jdItems[i]["标题"];

                    UILabel yueshou = GameObject.Find(o.name + "/ys").GetComponent<UILabel>();
                    string yue_xiaoliang = (string)jdItems[i]["月售"];

                    if (yue_xiaoliang == string.Empty)
                    {
                        yue_xiaoliang = "0";
                    }

                    yueshou.text = "总售(" + yue_xiaoliang + ")";

                    UILabel pingjia = GameObject.Find(o.name + "/pj").GetComponent<UILabel>();
                    string yue_pingjia = (string)jdItems[i]["评价星等级"];

                    // Empty or below 1 gives five hollow stars and 0分. Otherwise the filled stars
                    // equal the whole part, capped at five. For example, "3.5" becomes "★★★☆☆
                    // 3.5分" and "7" becomes "★★★★★ 7分".
                    if (yue_pingjia == string.Empty)
                    {
                        yue_pingjia = "☆☆☆☆☆ 0分";
                    }
                    else if (float.Parse(yue_pingjia) >= 1 && float.Parse(yue_pingjia) < 2)
                    {
                        yue_pingjia = "★☆☆☆☆ " + float.Parse(yue_pingjia) + "分";
                    }
                    else if (float.Parse(yue_pingjia) >= 2 && float.Parse(yue_pingjia) < 3)
                    {
                        yue_pingjia = "★★☆☆☆ " + float.Parse(yue_pingjia) + "分";
                    }
                    else if (float.Parse(yue_pingjia) >= 3 && float.Parse(yue_pingjia) < 4)
                    {
                        yue_pingjia = "★★★☆☆ " + float.Parse(yue_pingjia) + "分";
                    }
                    else if (float.Parse(yue_pingjia) >= 4 && float.Parse(yue_pingjia) < 5)
                    {
                        yue_pingjia = "★★★★☆ " + float.Parse(yue_pingjia) + "分";
                    }
                    else if (float.Parse(yue_pingjia) >= 5)
                    {
                        yue_pingjia = "★★★★★ " + float.Parse(yue_pingjia) + "分";
                    }
                    else
                    {
                        yue_pingjia = "☆☆☆☆☆ 0分";
                    }

                    pingjia.text = yue_pingjia;

                    string jianjie = (string)jdItems[i]["简介"];

                    waimai_liebiao tu = GameObject.Find(o.name).GetComponent<waimai_liebiao>();
                    tu.pic_Url = (string)jdItems[i]["图片"];
                    tu.jianjie = jianjie;

                    // The item is parked far off-screen at unit scale; the grid reposition
                    // requested below moves it into its slot.
                    item.transform.localPosition = new Vector3(1000, 10000, 0);
                    item.transform.localScale = new Vector3(1, 1, 1);

                    count++;
                    grid.repositionNow = true;
                    // SendMessage calls nrjiazai on every script of the item. It runs only after
                    // the price, id, title, picture URL and intro above are set.
                    GameObject.Find(o.name).SendMessage("nrjiazai");
                }
            }
            if (jdItems.Count == 20)
            {
                yield return new WaitForSeconds(0.01f);

                GameObject jzgd = (GameObject)Instantiate(Resources.Load("waimai/wmspsp_jzgd"));

                jzgd.name = "wmspsp_jzgd";

                jzgd.transform.parent = GameObject.Find("wm_sjsp_UIGrid").transform;

                GameObject zc_jzgd = GameObject.Find(jzgd.name);
                GameObject sp_list = GameObject.Find("wm_sjsp_UIGrid");
                int zishu = sp_list.transform.childCount;
                // Rows are spaced 180 units apart. After page 2, for example, there are 40 items
                // plus this button, so 41 children give y = -39*180 - 85 - 50 = -7155, which is
                // just below the last item.
                int y = -(zishu - 2) * 180 - 85 - 50;
                zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
                zc_jzgd.transform.localPosition = new Vector3(0, y, 0);
            }

        }
    }
}
