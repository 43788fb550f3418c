/*
 * Reloads a shop's product list from page 1, either on click or when sent jiazaimore. It resets
 * the paging state on asdfg, refreshes the favourite and opening-hours indicators and clears
 * wm_sjsp_UIGrid. It then requests up to 20 products for the shop in sj_name and builds one
 * waimai_sp item per entry. sj_name and quantianyingye must be set first, as wm_dp_caidanxianshi
 * does. When exactly 20 come back, a wmspsp_jzgd load-more object is added, and later pages are
 * appended by dpsp_jzgd using the page and count set here.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class wm_dp_sp : MonoBehaviour
{
    public string pdfhzf;
    public UIGrid grid;

    public string sj_name;
    public string qisongjia;
    public string shangjiadianming;
    public string sj_tel;
    public string quantianyingye;
    public string shifo_peisong;
    public string peisong_price;
    public UILabel tishi;

    public string shangjia_ID;

    public GameObject scrow_view;
    public UIPanel scrowpanel_view;
    public GameObject shuaxin;

    /// <summary>
    /// Next-page loader whose paging this class resets before each reload.
    /// </summary>
    public dpsp_jzgd asdfg;

    /// <summary>
    /// Name suffix for items built here; it is reset to 1 on each successful reply, so the first
    /// item is item1.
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

    void OnClick() { StartCoroutine(jiazaimore()); }

    IEnumerator jiazaimore()
    {
        // Page 1 and count 21 match this method loading page 1 as item1 to item20, so the
        // next-page loader asks for page 2 and names its items from item21.
        asdfg.page = 1;
        asdfg.count = 21;
        GameObject.Find("Button_shoucang").SendMessage("pdsfsc");
        tishi.gameObject.SetActive(false);

        shuaxin.SetActive(true);//加载等待界面
        scrowpanel_view.clipOffset = new Vector2(0, 8);
        scrow_view.transform.localPosition = new Vector3(0, -8, 0);

        int shijian_xiaoshi = System.DateTime.Now.Hour;

        // Between 9:00 and 21:59 device local time everything is shown as open. Outside those
        // hours, the message sent depends on whether quantianyingye contains 是.
        if (shijian_xiaoshi >= 9 && shijian_xiaoshi < 22)
        {

            GameObject.Find("ershisi_panduan").SendMessage("quanbuxianshi");
        }
        else
        {
            if (quantianyingye.Contains("是"))
            {
                GameObject.Find("ershisi_panduan").SendMessage("shi_xianshi");
            }
            else
            {
                GameObject.Find("ershisi_panduan").SendMessage("fou_xianshi");
            }
        }

        GameObject sp_list = GameObject.Find("wm_sjsp_UIGrid");

        if (sp_list.transform.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed during the
            // loop and every old child, including any load-more object, is removed. They are gone
            // by the time the reply arrives.
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                Destroy(go);
            }
        }

        GameObject.Find("UI Root_wm_splb/order_bc/zongjia").SendMessage("panduanqisong");//普通商品判断下单是否起送


        dizhi lujing = new dizhi();
        string jiekou = lujing.jiekou;

        WWWForm form = new WWWForm();

		form.AddField ("key", lujing.key_jiekou);
        form.AddField("type", "MerMsg2");
        form.AddField("Uid", sj_name);
		form.AddField("TypeId", 1);
        form.AddField("Field", "发布时间");
        form.AddField("OrderType", "Desc");
        form.AddField("Page", 1);
        form.AddField("PageSize", "20");
        
        

        WWW w1 = new WWW(jiekou, form);
        yield return w1;

        yield return new WaitForSeconds(0.1f);

        shuaxin.SetActive(false);

        if (w1.error != null)
        {
            tishi.gameObject.SetActive(true);
            tishi.text = "网络错误";
        }
        else if (w1.text.Contains("200"))
        {
            Debug.Log(w1.text);
            JsonData jd = JsonMapper.ToObject(w1.text);
            JsonData jdItems = jd["MerMsg"];
            count = 1;
            // An empty page shows 暂无信息 and, since its count is not 20, gets no load-more object.
            if (jdItems.Count == 0)
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "暂无信息";

            }
            else if (jdItems.Count > 0 && jdItems.Count <= 20)
            {

                for (int i = 0; i < jdItems.Count; i++)
                {
                    // Overwritten for each entry, so after the loop it holds the last entry's 店名.
                    shangjiadianming = (string)jdItems[i]["店名"];

                    GameObject o = (GameObject)Instantiate(Resources.Load("waimai_sp"));

                    o.name = "item" + count;

                    o.transform.parent = GameObject.Find("wm_sjsp_UIGrid").transform;

                    GameObject item = GameObject.Find(o.name);

                    // Only the first item in the list loses its Sprite_s child.
                    if (count == 1)
                    {
                        GameObject sx = GameObject.Find(o.name + "/Sprite_s");
                        Destroy(sx);
                    }

                    int shijian_xs = System.DateTime.Now.Hour;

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
                     
                    //评价
                    UILabel pingjia = GameObject.Find(o.name + "/pj").GetComponent<UILabel>();
                    // The same rating mapping as the next-page loader. For example, "2" becomes
                    // "★★☆☆☆ 2分", and "0.8" falls through to "☆☆☆☆☆ 0分".
                    string yue_pingjia = (string)jdItems[i]["评价星等级"];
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

                    item.transform.localPosition = new Vector3(1000, 10000, 0);

                    item.transform.localScale = new Vector3(1, 1, 1);

                    count++;

                    grid.repositionNow = true;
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

                // sp_list now holds only this reply's items plus the new button. For example, 20
                // items and the button make 21 children, so y = -19*180 - 85 - 50 = -3555.
                int zishu = sp_list.transform.childCount;

                int y = -(zishu - 2) * 180 - 85 - 50;

                zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
                zc_jzgd.transform.localPosition = new Vector3(0, y, 0);
            }
        }
        else
        {
            // A reply without "200" in its text is reported with the same 网络错误 message as a
            // transport error.
            tishi.gameObject.SetActive(true);
            tishi.text = "网络错误";
        }
    }
}
