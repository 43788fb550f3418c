/*
 * Fills the takeaway tab of the favourites page with the first page of the user's saved shops.
 * sc_wmjz clears UIGrid_scwm and resets the paging state in the linked wmsc_jzgd. It then posts a
 * usercollect request with power 3 and builds one shoucang_wm row per returned entry. When the
 * page is full it appends a load-more row named wmsc_jzgditem. Each row gets its labels filled and
 * its shop data stored in shoucang_wmitem, which uses that data for its picture and for opening
 * the shop menu.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class sc_wmsj : MonoBehaviour {

    int count = 0;
    public UIGrid grid;
    public UIPanel scrow;
    public UILabel tishi;
    public wmsc_jzgd chushihua;

    public GameObject zhengzaijiazai;

	// Use this for initialization
	void Start () {

       
        

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator sc_wmjz()
    {

        //获取登陆信息
        Person_Msg user_msg = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();

        // Destroy only takes effect at the end of the frame, so the child count does not shrink
        // during this loop and all old rows, including any load-more row, are removed.
        GameObject sp_list = GameObject.Find("UIGrid_scwm");
        if (sp_list.transform.childCount > 0)
        {
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                Destroy(go);
            }
        }

        if (user_msg.shifoudenglu)
        {

            tishi.gameObject.SetActive(false);

            zhengzaijiazai.SetActive(true);

            // Resets wmsc_jzgd: page 1 here means its next request is page 2, and count 16
            // continues row names after item1 to item15.
            chushihua.page = 1;
            chushihua.count = 16;
            // Returns the list panel to its top scroll position.
            scrow.clipOffset = new Vector2(0, -353);
            scrow.gameObject.transform.localPosition = new Vector3(0, 358, 0);

           
            dizhi url = new dizhi();

            WWWForm form = new WWWForm();
            form.AddField("key", url.key_jiekou);
            form.AddField("type", "usercollect");

            form.AddField("uid", user_msg.username);
            // Power 3 selects the takeaway favourites; the mall tab sends 7.
            form.AddField("power", 3);
            form.AddField("Field", "id");
            form.AddField("OrderType", "Desc");
            form.AddField("Page", 1);
            form.AddField("PageSize", 15);

            WWW wq = new WWW(url.jiekou, form);
            yield return wq;

            // Hidden once the request finishes, whether it succeeded or not.
            zhengzaijiazai.SetActive(false);

            //判断网络
            if (wq.error == null)
            {
                Debug.Log(wq.text);
                // A reply counts as successful when its text contains "200" anywhere.
                if (wq.text.Contains("200"))
                {
                   
                    JsonData jd = JsonMapper.ToObject(wq.text);
                    
                    JsonData jdItems = jd["MerList"];

                    // Row names begin at item1. Rows are built only for 1 to 15 entries; zero, or
                    // more than 15, shows 暂无信息 instead.
                    count = 1;

                    //产生子Item
                    if (jdItems.Count <= 15 && jdItems.Count > 0)
                    {

                        for (int i = 0; i < jdItems.Count; i++)
                        {
                            GameObject neirong = (GameObject)Instantiate(Resources.Load("shoucang/shoucang_wm"));

                            // The name must be unique because every lookup below uses a path such
                            // as item2/dianming.
                            neirong.name = "item" + count;
                            neirong.transform.parent = GameObject.Find("UIGrid_scwm").transform;

                            GameObject wmsc_item = GameObject.Find(neirong.name);

                            //店铺名称
                            UILabel dian_name = GameObject.Find(neirong.name + "/dianming").GetComponent<UILabel>();
                            string dianming = (string)jdItems[i]["店名"];
                            // Turns HTML non-breaking-space entities in the shop name into plain
                            // spaces, so "A&nbsp;B" shows as "A B".
                            dianming = dianming.Replace("&nbsp;", " ");
                            dian_name.text = dianming;

                            //商家简介
                            UILabel neirong_ = GameObject.Find(neirong.name + "/neirong").GetComponent<UILabel>();
                            string shangjiajianjie = (string)jdItems[i]["商家简介"];
                            neirong_.text = shangjiajianjie;

                            //配送起售费等
                            string panduan_peisong = (string)jdItems[i]["是否配送"];
                            string qisong_price = string.Empty;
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

                            //活动信息
                            UILabel huodong = GameObject.Find(neirong.name + "/hd").GetComponent<UILabel>();
                            // When 是否配送 contains 否 the label reads 商家不支持配送，配送费 plus the raw fee,
                            // for example 5 gives 商家不支持配送，配送费5; otherwise it shows 商家免费配送.
                            if (panduan_peisong.Contains("否"))
                            {
                                string peisong_count = (string)jdItems[i]["配送费"];
                                huodong.text = "商家不支持配送，配送费" + peisong_count;
                            }
                            else
                            {
                                huodong.text = "商家免费配送";
                            }


                            //区域
                            UILabel diqu = GameObject.Find(neirong.name + "/diqu").GetComponent<UILabel>();
                            diqu.text = (string)jdItems[i]["县区"];


                            // Stores the shop data on the row; its OnClick passes it to
                            // wmsc_goodslist, and 全天营业 decides whether its picture may be replaced
                            // by a closed image.
                            shoucang_wmitem sjdp_neirong = GameObject.Find(neirong.name).GetComponent<shoucang_wmitem>();
                            sjdp_neirong.sj_name = (string)jdItems[i]["商家用户名"];
                            sjdp_neirong.tu_name = (string)jdItems[i]["图片"];
                            sjdp_neirong.qisongjia = (string)jdItems[i]["起送价格"];
                            sjdp_neirong.sj_tel = (string)jdItems[i]["手机"];
                            sjdp_neirong.quantianbiaozhi = (string)jdItems[i]["全天营业"];
                            sjdp_neirong.shifo_peisong = (string)jdItems[i]["是否配送"];
                            sjdp_neirong.peisong_price = (string)jdItems[i]["配送费"];
                            sjdp_neirong.shangjia_ID = (string)jdItems[i]["商家ID"];


                            // Kept off screen until UIGrid, told by repositionNow, moves it into
                            // place.
                            wmsc_item.transform.localPosition = new Vector3(1000, 10000, 0);
                            wmsc_item.transform.localScale = new Vector3(1, 1, 1);
                            count = count + 1;
                            grid.repositionNow = true;
                            // Asks the row to load its picture through sj_sjnrjz.
                            GameObject.Find(neirong.name).SendMessage("sj_sjnrjz");
                        }

                    }
                    else
                    {
                        tishi.gameObject.SetActive(true);
                        tishi.text = "暂无信息";
                    }

                    //下一页加载
                    if (jdItems.Count == 15)
                    {
                        // Waiting lets the deferred Destroy calls complete, so the childCount
                        // below reflects only this page.
                        yield return new WaitForSeconds(0.01f);
                        GameObject jzgd = (GameObject)Instantiate(Resources.Load("shoucang/wmsc_jzgd"));
                        // The load-more row gets this fixed name so it can be located by name
                        // later.
                        jzgd.name = "wmsc_jzgditem";
                        jzgd.transform.parent = GameObject.Find("UIGrid_scwm").transform;

                        //正在加载
                        GameObject zc_jzgd = GameObject.Find(jzgd.name);
                        //计算控件数
                        int zishu = sp_list.transform.childCount;
                        //计算坐标
                        int y = -((zishu - 2)) * (200) - 145;
                        // For a full page zishu is 16 (15 rows plus this one), so y =
                        // -(16-2)*200-145 = -2945.
                        zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
                        zc_jzgd.transform.localPosition = new Vector3(0, y, 0);
                    }
                }
                else
                {
                    // Missing "200" and a failed request both show 网络错误.
                    tishi.gameObject.SetActive(true);
                    tishi.text = "网络错误";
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
            // Without login no request is made.
            tishi.gameObject.SetActive(true);
            tishi.text = "您还没有登录";
           
        }

        
    }
}
