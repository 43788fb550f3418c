/*
 * Loads the next page of shops and appends them as waimai_sj items under wm_sj_UIGrid. The request
 * uses the region read from quanjudizhi_xinxi, the coordinates on zb and keyword, and sorts by 总售
 * descending. Each item's labels are filled from the JSON, and its wm_sj_nrjz receives the shop's
 * details before sj_sjnrjz is sent to it. page moves on only after a parsed reply of at most 15
 * shops. A page of exactly 15 is followed by a new load-more object named sj_jzgd, and count keeps
 * item names unique across pages.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class wm_dp_jzgd : MonoBehaviour
{
    public UIGrid grid;
    public string keyword;
    public wm_dp_jzgd()
    {

    }
    /// <summary>
    /// Supplies the device position: jingdu is sent as y and weidu as x. When both are zero, the
    /// distance label shows the county name instead of a distance band.
    /// </summary>
    public waimai_dianpu zb;
    /// <summary>
    /// Starts at 2, so the first request from this script asks for page 2. It is left unchanged on
    /// a network error, so the next call asks for the same page again.
    /// </summary>
    public int page = 2;
    public int count = 16;
    /// <summary>
    /// These defaults are replaced from diqu_xinxi at the start of every jzgengduo run.
    /// </summary>
    string Province = "0";
    string City = "0";
    string County = "魏都区";
    
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator jzgengduo()
    {
        // The region is read fresh on every run, so a changed location applies from the next page
        // on.
        diqu_xinxi zhengtixinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();

        Province = zhengtixinxi.sheng;
        City = zhengtixinxi.shi;
        County = zhengtixinxi.xian;


        dizhi url = new dizhi();

        WWWForm form = new WWWForm();

        form.AddField("key", url.key_jiekou);
        form.AddField("type", "MerList");

        int shijian_xiaoshi = System.DateTime.Now.Hour;

        form.AddField("y", zb.jingdu.ToString());
        form.AddField("x", zb.weidu.ToString());

        form.AddField("Field", "总售");
        form.AddField("OrderType", "Desc");
        form.AddField("Page", page);
        form.AddField("PageSize", "15");
        form.AddField("Province", Province);
        form.AddField("City", City);
        form.AddField("County", County);
        form.AddField("KeyWord", keyword);

        WWW ww = new WWW(url.jiekou, form);
        yield return ww;

        if (ww.error != null)
        {
            Debug.Log(ww.error);
        }
        else
        {

            // The old load-more object is removed only once a reply arrives without error; a
            // failed request leaves it in place so loading can be tried again.
            GameObject jzgd_xs = GameObject.Find("sj_jzgd");

            if (jzgd_xs != null)
            {
                Destroy(jzgd_xs);
            }
            Debug.Log(ww.text);


            string canshuo = ww.text;

            // HTML tags and entities are replaced in the whole reply text before JSON parsing, so
            // every string field is affected. 。、· and ° become NGUI bold, subscript or superscript
            // markup; for example, "好。" turns into "好 [b][sub]。[/sub][/b] ".
            canshuo = canshuo.Replace("<p>", string.Empty); ;
            canshuo = canshuo.Replace("<div>", string.Empty);
            canshuo = canshuo.Replace("&nbsp;", " ");
            canshuo = canshuo.Replace("</p>", string.Empty); ;
            canshuo = canshuo.Replace("</div>", string.Empty);
            canshuo = canshuo.Replace("<br/>", "\r"); ;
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

            // More than 15 entries skips item creation and leaves page unchanged. Zero entries
            // still advance page.
            if (jdItems.Count <= 15)
            {
                for (int i = 0; i < jdItems.Count; i++)
                {
                    GameObject o = (GameObject)Instantiate(Resources.Load("waimai_sj"));

                    o.name = "item" + count;

                    o.transform.parent = GameObject.Find("wm_sj_UIGrid").transform;

                    GameObject item = GameObject.Find(o.name);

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

                    // A 是否配送 value containing 否 shows the delivery fee instead of the minimum
                    // order. For example, 配送费 "5" gives "配送费￥5元/", while 起送价格 "20" gives "20元起送/".
                    if (panduan_peisong.Contains("否"))
                    {
                        qisong_price = "配送费￥" + (string)jdItems[i]["配送费"] + "元/";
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

                    if (xiaoliang == string.Empty)
                    {
                        xiaoliang = "0";
                    }


                    string yuji_time = (string)jdItems[i]["预计时间"];

                    // An empty or zero 预计时间 is shown as 60 minutes. Any other value must parse as
                    // an integer, or int.Parse throws and the coroutine stops.
                    if (yuji_time == string.Empty)
                    {
                        yuji_time = "60";
                    }
                    else if (int.Parse(yuji_time) == 0)
                    {
                        yuji_time = "60";
                    }

                    // For example, 总售 "12", 起送价格 "20" and 预计时间 "30" give "总售12份/20元起送/30分钟送达".
                    tiaojian.text = "总售" + xiaoliang + "份/" + qisong_price + string.Empty + yuji_time + "分钟送达"; ;


                    UILabel huodong = GameObject.Find(o.name + "/hd").GetComponent<UILabel>();

                    if (panduan_peisong.Contains("否"))
                    {
                        string peisong_count = (string)jdItems[i]["配送费"];

                        huodong.text = "商家不支持配送，配送费" + peisong_count;
                    }
                    else
                    {
                        huodong.text = "商家免费配送";
                    }

                    UILabel diqu = GameObject.Find(o.name + "/diqu").GetComponent<UILabel>();
                    // desum is scaled by 1000 and compared in metres, with each band's upper bound
                    // inclusive. For example, 0.25 gives 250, shown as 300米以内; exactly 0.05 gives
                    // 50, shown as 50米以内; anything above 5000 shows 5公里以外.
                    if (zb.jingdu != 0 || zb.weidu != 0)
                    {
                        float jl = float.Parse(jdItems[i]["desum"].ToString());
                        if (jl * 1000 <= 50)
                        {
                            diqu.text = "50米以内";
                        }
                        else if (jl * 1000 <= 100 & jl * 1000 > 50)
                        {
                            diqu.text = "100米以内";
                        }
                        else if (jl * 1000 <= 300 & jl * 1000 > 100)
                        {
                            diqu.text = "300米以内";
                        }
                        else if (jl * 1000 <= 500 & jl * 1000 > 300)
                        {
                            diqu.text = "500米以内";
                        }
                        else if (jl * 1000 <= 1000 & jl * 1000 > 500)
                        {
                            diqu.text = "1公里以内";
                        }
                        else if (jl * 1000 <= 2000 & jl * 1000 > 1000)
                        {
                            diqu.text = "2公里以内";
                        }
                        else if (jl * 1000 <= 3000 & jl * 1000 > 2000)
                        {
                            diqu.text = "3公里以内";
                        }
                        else if (jl * 1000 <= 5000 & jl * 1000 > 3000)
                        {
                            diqu.text = "5公里以内";
                        }
                        else
                        {
                            diqu.text = "5公里以外";
                        }
                    }
                    else
                    {
                        diqu.text = County;
                    }


                    // Hands the shop's raw fields to the item's wm_sj_nrjz; sj_sjnrjz, sent after
                    // the item is placed, runs with these values already set.
                    wm_sj_nrjz sjdp_neirong = GameObject.Find(o.name).GetComponent<wm_sj_nrjz>();

                    sjdp_neirong.sj_name = (string)jdItems[i]["用户名"];
                    sjdp_neirong.tu_name = (string)jdItems[i]["图片"];
                    sjdp_neirong.sj_tel = (string)jdItems[i]["手机"];
                    sjdp_neirong.qisongjia = (string)jdItems[i]["起送价格"];
                    sjdp_neirong.shifo_peisong = (string)jdItems[i]["是否配送"];
                    sjdp_neirong.peisong_price = (string)jdItems[i]["配送费"];
                    sjdp_neirong.quantianbiaozhi = (string)jdItems[i]["全天营业"];
                    sjdp_neirong.shangjia_ID = (string)jdItems[i]["商家ID"];
                    item.transform.localPosition = new Vector3(1000, 10000, 0);

                    item.transform.localScale = new Vector3(1, 1, 1);

                    count++;

                    grid.repositionNow = true;
                    GameObject.Find(o.name).SendMessage("sj_sjnrjz");
                }
                // page is advanced only after a page of 0 to 15 shops has been added, so the next
                // call asks for the following page.
                page++;
            }

            if (jdItems.Count == 15)
            {
                yield return new WaitForSeconds(0.01f);

                GameObject jzgd = (GameObject)Instantiate(Resources.Load("wm_sj_jzgd"));

                jzgd.name = "sj_jzgd";

                jzgd.transform.parent = GameObject.Find("wm_sj_UIGrid").transform;

                GameObject zc_jzgd = GameObject.Find(jzgd.name);

                GameObject sp_list = GameObject.Find("wm_sj_UIGrid");

                int zishu = sp_list.transform.childCount;

                // Rows are spaced 200 units apart. For example, 30 shops plus this button make 31
                // children, so y = -29*200 - 200 - 165 = -6165.
                int y = -(zishu - 2) * 200 - 200 - 165;

                zc_jzgd.transform.localPosition = new Vector3(0, y, 0);
                zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
            }
        } 
    }
}
