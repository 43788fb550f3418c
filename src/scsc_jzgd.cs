/*
 * Appends later pages of mall favourites to UIGrid_scsc when jzgd is called. sc_scsj resets page
 * to 1 and count to 16 before the first page. Each call then moves to the next page, removes the
 * current scsc_jzgditem load-more row, adds the new rows and, if the page is full, places a fresh
 * load-more row below them. Page and count carry over between calls, so pages and row names
 * continue in sequence.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;

public class scsc_jzgd : MonoBehaviour {

    public UIGrid grid;
    /// <summary>
    /// Last page already requested; incremented before each request.
    /// </summary>
    public int page = 1;
    /// <summary>
    /// Number used in the next row's name; item1 to item15 come from the first page.
    /// </summary>
    public int count = 16;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    IEnumerator jzgd()
    {

        // After the reset to 1 the first call requests page 2, the next page 3, and so on.
        page = page + 1;

        //获取登陆信息
        Person_Msg user_msg = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        dizhi url = new dizhi();
        WWWForm form = new WWWForm();
        form.AddField("key", url.key_jiekou);
        form.AddField("type", "usercollect");
        form.AddField("uid", user_msg.username);
        form.AddField("power", 7);
        form.AddField("Field", "id");
        form.AddField("OrderType", "Desc");
        form.AddField("Page", page);
        form.AddField("PageSize", 15);
        WWW wq = new WWW(url.jiekou, form);
        yield return wq;

        //移除加载中
        GameObject djjzgd = GameObject.Find("scsc_jzgditem");
        if (djjzgd != null) {
            Destroy(djjzgd);
        }
        
        //判断网络
        if (wq.error == null)
        {
            Debug.Log(wq.text);
            // A reply counts as successful when its text contains "200"; on failure or on an empty
            // page nothing is added, and the load-more row stays removed.
            if (wq.text.Contains("200"))
            {
                JsonData jd = JsonMapper.ToObject(wq.text);
                JsonData jdItems = jd["MerList"];

                //产生子Item
                if (jdItems.Count <= 15 && jdItems.Count > 0)
                {
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject neirong = (GameObject)Instantiate(Resources.Load("shoucang/scsc_shop"));
                        // Count continues across calls: page 2 names rows item16 to item30, and
                        // page 3 starts at item31.
                        neirong.name = "item" + count;
                        neirong.transform.parent = GameObject.Find("UIGrid_scsc").transform;

                        GameObject sc_shopitem = GameObject.Find(neirong.name);
                        //店铺名称
                        UILabel dp_name = GameObject.Find(neirong.name + "/dianming").GetComponent<UILabel>();
                        dp_name.text = (string)jdItems[i]["店名"];
                        //详细地址
                        UILabel xxdz = GameObject.Find(neirong.name + "/neirong").GetComponent<UILabel>();
                        xxdz.text = (string)jdItems[i]["详细地址"];
                        //店铺地区
                        UILabel dp_di = GameObject.Find(neirong.name + "/diqu").GetComponent<UILabel>();
                        dp_di.text = (string)jdItems[i]["县区"];
                        //店铺起送价格
                        UILabel dp_qsqingl = GameObject.Find(neirong.name + "/hd").GetComponent<UILabel>();
                        // A zero minimum price shows 商家0元起送; otherwise the value is inserted as
                        // sent, so 15 gives 商家15元起送.
                        if (float.Parse(jdItems[i]["起送价格"].ToString()) == 0)
                        {
                            dp_qsqingl.text = "商家0元起送";
                        }
                        else
                        {
                            dp_qsqingl.text = "商家" + jdItems[i]["起送价格"] + "元起送";
                        }
                        scsc_item dj_canshu = GameObject.Find(neirong.name).GetComponent<scsc_item>();
                        //商家用户名
                        dj_canshu.username = (string)jdItems[i]["商家用户名"];

                        //配送费
                        dj_canshu.ps_price = (string)jdItems[i]["配送费"];
                        //图片
                        dj_canshu.pic = (string)jdItems[i]["图片"];
                        //起送价
                        dj_canshu.qisongjia = jdItems[i]["起送价格"].ToString();
                        //店名
                        dj_canshu.shopname = (string)jdItems[i]["店名"];
                        //电话
                        dj_canshu.shop_tel = (string)jdItems[i]["手机"];
                        //ID
                        dj_canshu.shopId = (string)jdItems[i]["商家ID"];

                        // Parked off screen until repositionNow lets UIGrid place it.
                        sc_shopitem.transform.localPosition = new Vector3(1000, 10000, 0);
                        sc_shopitem.transform.localScale = new Vector3(1, 1, 1);
                        count = count + 1;
                        grid.repositionNow = true;
                        GameObject.Find(neirong.name).SendMessage("loadig_pic");
                    }
                }

                //下一页加载
                if (jdItems.Count == 15)
                {
                    // The wait lets the earlier Destroy take effect, so the old load-more row is
                    // not counted.
                    yield return new WaitForSeconds(0.01f);
                    GameObject jzgd = (GameObject)Instantiate(Resources.Load("shoucang/scsc_jzgditem"));
                    jzgd.name = "scsc_jzgditem";
                    jzgd.transform.parent = GameObject.Find("UIGrid_scsc").transform;

                    //正在加载
                    GameObject zc_jzgd = GameObject.Find(jzgd.name);
                    //计算控件数
                    GameObject sp_list = GameObject.Find("UIGrid_scsc");
                    // After page 2 the grid holds 30 rows plus this one, so zishu is 31 and y is
                    // -(29)*200-145 = -5945.
                    int zishu = sp_list.transform.childCount;
                    //计算坐标
                    int y = -((zishu - 2)) * (200) - 145;
                    zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
                    zc_jzgd.transform.localPosition = new Vector3(0, y, 0);
                }

            }


        }
    }
}
