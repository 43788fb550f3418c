/*
 * Loads a list of shops from the dizhi endpoint and builds one waimai_sj row per shop under
 * wm_sj_UIGrid. jiazaidipu is the entry point: it restarts jiazai, which clears the grid, resets
 * the filter colours and scroll panel, and reads the region from diqu_xinxi and the position from
 * Person_Msg. jiazai then starts jiazaimore, which posts keyword, region and position, cleans the
 * reply text and parses its MerList array. For each shop it fills the row's labels and its
 * wm_sj_nrjz fields, and it adds a load-more row when 15 come back. Start_IOSGPS is a second path
 * that reads the position from the iOS location service before starting jiazaimore.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;  //解析JSON

public class waimai_dianpu : MonoBehaviour
{

    public UIGrid grid;
    public string keyword;
    public GameObject xuanze_lssss;
    public UIPanel xilaliebiao;
    public UILabel tishi;
    public GameObject shuaxin;
    public UILabel I_help_you;
    public UILabel quanbu;
    public UISprite sxl;
    public UILabel wobangni;
    WWW wq;

    /// <summary>
    /// Running row number used to name rows item1, item2 and so on; jiazaimore resets it to 1
    /// before each build, so names restart with every load.
    /// </summary>
    int count = 1;

    /// <summary>
    /// Region values for the request; jiazai overwrites them from diqu_xinxi, so these defaults
    /// only matter when jiazaimore runs without jiazai, as from Start_IOSGPS.
    /// </summary>
    string Province = "0";
    string City = "0";
    string County = "魏都区";

    /// <summary>
    /// Position sent with the request; both at zero means no position, which switches each row's
    /// distance label to the county name.
    /// </summary>
    public float jingdu;  //经度
    public float weidu;     //纬度


    /// <summary>
    /// Entry point, reached by SendMessage from wm_feilei_jz. StopAllCoroutines cancels any load
    /// still running on this behaviour, including a pending jiazaimore, so an older request cannot
    /// add rows to the new list.
    /// </summary>
    void jiazaidipu()
    {
        StopAllCoroutines();
        StartCoroutine(jiazai());
    }

    IEnumerator jiazai()
    {
        tishi.gameObject.SetActive(false);
        xuanze_lssss.SetActive(false);
        shuaxin.SetActive(true);
        diqu_xinxi zhengtixinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();

        Province = zhengtixinxi.sheng;
        City = zhengtixinxi.shi;
        County = zhengtixinxi.xian;

        GameObject sp_list = GameObject.Find("wm_sj_UIGrid");
        // Removes the rows and any load-more row left from the previous list.
        if (sp_list.transform.childCount > 0) {
            for (int i = 0; i < sp_list.transform.childCount; i++) {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                Destroy(go);
            }
        }

        // Restores the filter highlight: quanbu and sxl blue, wobangni grey.
        quanbu.color = new Color(70f / 255f, 200f / 255f, 250f / 255f);
        sxl.color = new Color(70f / 255f, 200f / 255f, 250f / 255f);
        wobangni.color = new Color(100f / 255f, 100f / 255f, 100f / 255f);

        // Moves the list panel back to its top position, undoing any earlier drag.
        xilaliebiao.clipOffset = new Vector2(0, 2);
        xilaliebiao.gameObject.transform.localPosition = new Vector3(0, -2, 0);

        jingdu = 0;
        weidu = 0;
        Person_Msg location = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        jingdu = location.jingdu;
        weidu = location.weidu;
        // A zero position means no fix yet. The half-second pause lets it settle, then jingdu and
        // weidu are read again.
        if (jingdu == 0 && weidu == 0) {
            yield return new WaitForSeconds(0.5f);
            jingdu = location.jingdu;
            weidu = location.weidu;
        }
        // Started rather than awaited, so jiazai ends at once while the request runs on its own.
        StartCoroutine(jiazaimore());
    }

    //加载更多；
    IEnumerator jiazaimore()
    {
        //列表的整体；
        GameObject sp_list = GameObject.Find("wm_sj_UIGrid");

        //创建Http lujing ；
        dizhi lujing = new dizhi();
        string jiekou = lujing.jiekou;

        //数据输入表；
        WWWForm form = new WWWForm();
        form.AddField("Key", lujing.key_jiekou);
        form.AddField("Type", "MerList");
        // The server's y field gets jingdu and x gets weidu, both as float text; 0 means no
        // position.
        form.AddField("y", jingdu.ToString());
        form.AddField("x", weidu.ToString());
        form.AddField("Field", "总售");
        form.AddField("OrderType", "Desc");
        // Asks for page 1 with 15 shops, sorted by 总售 in descending order.
        form.AddField("Page", 1);
        form.AddField("PageSize", "15");
        // Province goes as the literal 0, not the Province field; City and County come from the
        // fields.
        form.AddField("Province", 0);
        form.AddField("City", City);
        form.AddField("County", County);
        form.AddField("KeyWord", keyword);

        //发送表单；
        wq = new WWW(jiekou, form);
        // Waits for the POST to finish; the refresh indicator is hidden whatever the outcome.
        yield return wq;
        shuaxin.SetActive(false);
        //判断是否发送正确；
        if (wq.error != null) {
            Debug.Log(wq.error);
            tishi.gameObject.SetActive(true);
            tishi.text = "网络不给力";
        } else if (wq.text.Contains("200")) {
            Debug.Log(wq.text);		
            //返回成功；
            string canshuo = wq.text;
            // HTML tags and entities are removed or turned into plain characters before parsing;
            // 。, 、, · and ° become NGUI bracket markup so labels render them bold, lowered or
            // raised.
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
            // 百度度数
            canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");
            //开始解析Json；
            JsonData jd = JsonMapper.ToObject(canshuo);
            JsonData jdItems = jd["MerList"];
            // Rows are built only for 1 to 15 shops; zero falls through to the 暂无信息 message below.
            if (jdItems.Count <= 15 && jdItems.Count != 0) {
                count = 1;
                for (int i = 0; i < jdItems.Count; i++) {
                    GameObject o = (GameObject)Instantiate(Resources.Load("waimai_sj"));
                    // Each row is named item plus count, and every child lookup below goes through
                    // that name with GameObject.Find, so the name must be unique in the scene.
                    o.name = "item" + count;
                    o.transform.parent = GameObject.Find("wm_sj_UIGrid").transform;
                    GameObject item = GameObject.Find(o.name);
                    // The first row loses its Sprite_s child, which later rows keep.
                    if (count == 1) {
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
                    // When 是否配送 contains 否, the middle part shows the delivery fee, otherwise the
                    // minimum order; an empty fee gives 配送费￥0元/ and an empty minimum gives 0元起送/.
                    if (panduan_peisong.Contains("否")) {
                        if ((string)jdItems[i]["配送费"] == string.Empty) {
                            qisong_price = "配送费￥" + "0" + (string)jdItems[i]["配送费"] + "元/";
                        } else {
                            qisong_price = "配送费￥" + (string)jdItems[i]["配送费"] + "元/";
                        }

                    } else {
                        qisong_price = (string)jdItems[i]["起送价格"];
                        if (qisong_price == string.Empty) {
                            qisong_price = "0元起送/";
                        } else {
                            qisong_price = qisong_price + "元起送/";
                        }
                    }

                    string xiaoliang = (string)jdItems[i]["总售"];
                    if (xiaoliang == string.Empty) {
                        xiaoliang = "0";
                    }
                    string yuji_time = (string)jdItems[i]["预计时间"];

                    // A missing or zero delivery time shows as 60; int.Parse throws on any
                    // non-numeric value, which ends the coroutine partway through the list.
                    if (yuji_time == string.Empty) {
                        yuji_time = "60";
                    } else if (int.Parse(yuji_time) == 0) {
                        yuji_time = "60";
                    }
                    // For 总售 12, minimum 20 and time 30 the label reads 总售12份/20元起送/30分钟送达.
                    tiaojian.text = "总售" + xiaoliang + "份/" + qisong_price + string.Empty + yuji_time + "分钟送达";

                    UILabel huodong = GameObject.Find(o.name + "/hd").GetComponent<UILabel>();
                    if (panduan_peisong.Contains("否")) {
                        string peisong_count = (string)jdItems[i]["配送费"];
                        huodong.text = "商家不支持配送，配送费" + peisong_count;
                    } else {
                        huodong.text = "商家免费配送";
                    }
                    

                    UILabel diqu = GameObject.Find(o.name + "/diqu").GetComponent<UILabel>();
                    // desum is multiplied by 1000 and placed into a band; for example 0.25 gives
                    // 250, which is over 100 and at most 300, so the label reads 300米以内. Without a
                    // position the county name is shown instead.
                    if (jingdu != 0 || weidu != 0) {
                        float jl = float.Parse(jdItems[i]["desum"].ToString());
                        if (jl * 1000 <= 50) {
                            diqu.text = "50米以内";
                        } else if (jl * 1000 <= 100 & jl * 1000 > 50) {
                            diqu.text = "100米以内";
                        } else if (jl * 1000 <= 300 & jl * 1000 > 100) {
                            diqu.text = "300米以内";
                        } else if (jl * 1000 <= 500 & jl * 1000 > 300) {
                            diqu.text = "500米以内";
                        } else if (jl * 1000 <= 1000 & jl * 1000 > 500) {
                            diqu.text = "1公里以内";
                        } else if (jl * 1000 <= 2000 & jl * 1000 > 1000) {
                            diqu.text = "2公里以内";
                        } else if (jl * 1000 <= 3000 & jl * 1000 > 2000) {
                            diqu.text = "3公里以内";
                        } else if (jl * 1000 <= 5000 & jl * 1000 > 3000) {
                            diqu.text = "5公里以内";
                        } else {
                            diqu.text = "5公里以外";
                        }
                    } else {
                        diqu.text = County;
                    }


                    // The raw shop fields are copied onto the row's wm_sj_nrjz before the row is
                    // sent sj_sjnrjz below.
                    wm_sj_nrjz sjdp_neirong = GameObject.Find(o.name).GetComponent<wm_sj_nrjz>();

                    sjdp_neirong.sj_name = (string)jdItems[i]["用户名"];
                    sjdp_neirong.tu_name = (string)jdItems[i]["图片"];
                    sjdp_neirong.qisongjia = (string)jdItems[i]["起送价格"];
                    sjdp_neirong.sj_tel = (string)jdItems[i]["手机"];
                    sjdp_neirong.quantianbiaozhi = (string)jdItems[i]["全天营业"];
                    sjdp_neirong.shifo_peisong = (string)jdItems[i]["是否配送"];
                    sjdp_neirong.peisong_price = (string)jdItems[i]["配送费"];
                    sjdp_neirong.shangjia_ID = (string)jdItems[i]["商家ID"];

                    // The row starts far off-screen, and repositionNow has the grid move it into
                    // place.
                    item.transform.localPosition = new Vector3(1000, 10000, 0);
                    item.transform.localScale = new Vector3(1, 1, 1);
                    count++;
                    grid.repositionNow = true;
                    GameObject.Find(o.name).SendMessage("sj_sjnrjz");
                }
            }

            // Fifteen shops fill a page, so a wm_sj_jzgd load-more row is added after a short
            // wait. childCount already includes that new row: 15 rows plus it give 16, so y =
            // -(14*200) - 145 = -2945.
            if (jdItems.Count >= 15) {
                yield return new WaitForSeconds(0.01f);
                GameObject jzgd = (GameObject)Instantiate(Resources.Load("wm_sj_jzgd"));
                jzgd.name = "sj_jzgd";
                jzgd.transform.parent = GameObject.Find("wm_sj_UIGrid").transform;
                GameObject zc_jzgd = GameObject.Find(jzgd.name);
                int zishu = sp_list.transform.childCount;
                int y = (-(zishu - 2) * 200) - 145;
                zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
                zc_jzgd.transform.localPosition = new Vector3(0, y, 0);
            }

            if (jdItems.Count == 0) {
                tishi.gameObject.SetActive(true);
                tishi.text = "暂无信息";
            }
        } else {
            // Replies without 200 are only logged; the list stays empty and no message is shown.
            Debug.Log(wq.text);
        }
    }


    /// <summary>
    /// Reads the device position directly. It polls the location service once a second for up to 8
    /// seconds, and on timeout or failure starts jiazaimore with jingdu and weidu left at zero.
    /// </summary>
    IEnumerator Start_IOSGPS()
    {
        jingdu = 0;
        weidu = 0;
        iPhoneSettings.StartLocationServiceUpdates();		// 首先，開启GPS		
        int maxWait = 8;	// 确认GPS开启后的最大待机时间（秒）		
        while (iPhoneSettings.locationServiceStatus == LocationServiceStatus.Initializing && maxWait > 0) {
            yield return new WaitForSeconds(1.0f);// 待机
            maxWait--;
        }	
		
        if (maxWait < 1 && iPhoneSettings.locationServiceStatus == LocationServiceStatus.Initializing) {
            StartCoroutine(jiazaimore());
            yield break;
        }	
		
        if (iPhoneSettings.locationServiceStatus == LocationServiceStatus.Failed) {
            Debug.Log("cuowu");
            StartCoroutine(jiazaimore());
            yield break;
        }		
		
        // 取得GPS最后的数值		
        jingdu = iPhoneInput.lastLocation.latitude;
        weidu = iPhoneInput.lastLocation.longitude;


        if (jingdu == 0 && weidu == 0) {
        } else {
            //目前商城内的所有位置都是火星坐标系：
            jingdu += 0.004178742f;
            weidu += 0.01256056f;
        }
        StartCoroutine(jiazaimore());
    }
	
}
