/*
 * On click, reloads the entry list under wm_sj_UIGrid for the current region. jiazai_I_help resets
 * the filter UI, clears every wm_feilei_jz's zhege flag, destroys the old rows, and posts the same
 * region query as waimai_tuijianjiazai. It then builds one waimai_sj row per MerList item, fills
 * the row's labels and its wm_sj_nrjz fields, and sends it sj_sjnrjz. tishi reports an empty list
 * or a failed request, and shuaxin_tishi is shown only while the request is pending.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class wobangnixuan : MonoBehaviour {
	
	
	public UIGrid grid;
	public string sj_name;
	public UIPanel xilaliebiao;
	public UILabel tishi;
	public UILabel zijide_color;
	public UILabel qita_cplor;
	
	public GameObject shuaxin_tishi;
	
	public UISprite fl_sp;
	public wm_feilei_jz[] fl1;
	
	public GameObject fllb;
	
	
	string Province="0";
	string City="0";
	string County="0";
	/// <summary>
	/// This row counter names rows item1, item2 and so on, and is reset to 1 on each load.
	/// </summary>
	int count=1;

        IEnumerator jiazai_I_help()
        {
            fllb.SetActive(false);
            UISprite laaaaa = GameObject.Find("shang_xia_Sprite").GetComponent<UISprite>();
            laaaaa.spriteName = "xia";
            // Color takes components from 0 to 1, so each 0 to 255 value is divided by 255.0f;
            // integer division such as 85/255 would give 0.
            zijide_color.color = new Color(85 / 255.0f, 205 / 255.0f, 244 / 255.0f);
            qita_cplor.color = new Color(100 / 255.0f, 100 / 255.0f, 100 / 255.0f);
            fl_sp.color = new Color(100 / 255.0f, 100 / 255.0f, 100 / 255.0f);

            tishi.gameObject.SetActive(false);
            shuaxin_tishi.SetActive(true);
            GameObject sp_list = GameObject.Find("wm_sj_UIGrid");
            if (sp_list.transform.childCount > 0)
            {

                for (int i = 0; i < sp_list.transform.childCount; i++)
                {
                    GameObject go = sp_list.transform.GetChild(i).gameObject;
                    // Destroy takes effect at the end of the frame, so childCount stays constant
                    // in this loop and every old row is visited.
                    Destroy(go);
                }
            }
            foreach (wm_feilei_jz f1_n in fl1)
            {
                f1_n.zhege = false;
            }
            diqu_xinxi zhengtixinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
            Province = zhengtixinxi.sheng;
            City = zhengtixinxi.shi;
            County = zhengtixinxi.xian;
            dizhi lujing = new dizhi();

            string jiekou = lujing.jiekou;
            WWWForm form = new WWWForm();
            form.AddField("Key", lujing.key_jiekou);
            form.AddField("Type", "RanMerList");
            form.AddField("Province", Province);
            form.AddField("City", City);
            form.AddField("County", County);
            form.AddField("KeyWord", "外卖");
            WWW w1 = new WWW(jiekou, form);
            yield return w1;
            // The scroll panel is moved back to its top: clip offset and local position shift by 2
            // units in opposite directions.
            xilaliebiao.clipOffset = new Vector2(0, 2);
            xilaliebiao.gameObject.transform.localPosition = new Vector3(0, -2, 0);

            shuaxin_tishi.SetActive(false);
            yield return new WaitForSeconds(.1f);
            // Only transport errors are checked here; unlike waimai_tuijianjiazai, the reply text
            // is not tested for 200.
            if (w1.error == null)
            {
                string canshuo = w1.text;
                // This is the same HTML and entity cleanup as in the other loaders, done on the
                // whole reply before JSON parsing.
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

                canshuo = canshuo.Replace("。", " [b][sub]。[/sub][/b] ");

                canshuo = canshuo.Replace("、", " [b][sub].[/sub][/b] ");

                canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");

                canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");

                JsonData jd = JsonMapper.ToObject(canshuo);
                JsonData jdItems = jd["MerList"];
                count = 1;

                // An empty MerList shows a message, and the loop below then runs zero times.
                if (jdItems.Count == 0)
                {
                    tishi.gameObject.SetActive(true);
                    tishi.text = "暂无信息";

                }
                for (int i = 0; i < jdItems.Count; i++)
                {

                    GameObject o = (GameObject)Instantiate(Resources.Load("waimai_sj"));

                    o.name = "item" + count;
                    o.transform.parent = GameObject.Find("wm_sj_UIGrid").transform;

                    GameObject item = GameObject.Find(o.name);

                    // The first row has its Sprite_s child removed; later rows keep it.
                    if (count == 1)
                    {
                        GameObject sx = GameObject.Find(o.name + "/Sprite_s");
                        Destroy(sx);
                    }
                    UILabel dian_name = GameObject.Find(o.name + "/dianming").GetComponent<UILabel>();
                    string dianming = (string)jdItems[i]["店名"];
                    dianming = dianming.Replace("&nbsp;", " ");
                    dian_name.text = dianming;
                    UILabel neirong = GameObject.Find(o.name + "/neirong").GetComponent<UILabel>();
                    string shangjiajianjie = (string)jdItems[i]["商家简介"];
                    neirong.text = shangjiajianjie;
                    UILabel tiaojian = GameObject.Find(o.name + "/tiaojian").GetComponent<UILabel>();
                    string panduan_peisong = (string)jdItems[i]["是否配送"];
                    string qisong_price = string.Empty;
                    // Entries whose 是否配送 contains 否 show a fee: 5 gives 配送费￥5元/ and blank gives
                    // 配送费￥0元/. Others show the start price: 20 gives 20元起送/ and blank gives 0元起送/.
                    if (panduan_peisong.Contains("否"))
                    {
                        if ((string)jdItems[i]["配送费"] == string.Empty)
                        {
                            qisong_price = "配送费￥0" + (string)jdItems[i]["配送费"] + "元/";
                        }
                        else
                        {
                            qisong_price = "配送费￥" + (string)jdItems[i]["配送费"] + "元/";
                        }

                    }
                    else
                    {
                        qisong_price = (string)jdItems[i]["起送价格"];
                        if (qisong_price == string.Empty)
                        {
                            qisong_price = "0元起送/";
                        }
                        else
                        {
                            qisong_price = qisong_price + "元起送/";
                        }
                    }
                    string xiaoliang = (string)jdItems[i]["总售"];
                    // A blank sales count is shown as 0.
                    if (xiaoliang == string.Empty)
                    {
                        xiaoliang = "0";
                    }
                    string yuji_time = (string)jdItems[i]["预计时间"];
                    // A blank or zero time estimate becomes 60; non-numeric text makes int.Parse
                    // throw and stops the coroutine.
                    if (yuji_time == string.Empty)
                    {
                        yuji_time = "60";
                    }
                    else if (int.Parse(yuji_time) == 0)
                    {
                        yuji_time = "60";
                    }
                    // For example, sales 12, start price 20 and time 0 give 总售12份/20元起送/60分钟送达.
                    tiaojian.text = "总售" + xiaoliang + "份/" + qisong_price + string.Empty + yuji_time + "分钟送达";
                    UILabel huodong = GameObject.Find(o.name + "/hd").GetComponent<UILabel>();

                    // The hd label repeats the same 否 test and shows either the raw fee text or a
                    // fixed message.
                    if (panduan_peisong.Contains("否"))
                    {
                        string peisong_count = (string)jdItems[i]["配送费"];
                        huodong.text = "商家不支持陪送，配送费" + peisong_count;

                    }
                    else
                    {

                        huodong.text = "商家免费陪送";
                    }



                    UILabel diqu = GameObject.Find(o.name + "/diqu").GetComponent<UILabel>();
                    diqu.text = (string)jdItems[i]["县区"];
                    // The row's wm_sj_nrjz receives the raw server fields before sj_sjnrjz is sent
                    // at the end of this iteration.
                    wm_sj_nrjz sjdp_neirong = GameObject.Find(o.name).GetComponent<wm_sj_nrjz>();

                    sjdp_neirong.sj_name = (string)jdItems[i]["用户名"];
                    sjdp_neirong.tu_name = (string)jdItems[i]["图片"];
                    sjdp_neirong.qisongjia = (string)jdItems[i]["起送价格"];
                    sjdp_neirong.sj_tel = (string)jdItems[i]["手机"];
                    sjdp_neirong.quantianbiaozhi = (string)jdItems[i]["全天营业"];
                    sjdp_neirong.shifo_peisong = (string)jdItems[i]["是否配送"];
                    sjdp_neirong.peisong_price = (string)jdItems[i]["配送费"];
                    sjdp_neirong.shangjia_ID = (string)jdItems[i]["商家ID"];


                    // Rows are placed far off screen and then laid out by the UIGrid through
                    // repositionNow.
                    item.transform.localPosition = new Vector3(1000, 10000, 0);
                    item.transform.localScale = new Vector3(1, 1, 1);
                    count++;
                    grid.repositionNow = true;
                    GameObject.Find(o.name).SendMessage("sj_sjnrjz");
                }
            }
            else
            {
                // A request error shows a fixed tishi message, and no rows are built.
                tishi.gameObject.SetActive(true);
                tishi.text = "网络不给力";
            }
        }

    void OnClick()
    {
        // Stopping any running load first keeps a second click from having two loads add rows at
        // once.
        StopAllCoroutines();
        StartCoroutine(jiazai_I_help());
    }
}
