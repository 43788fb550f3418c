/*
 * Fills the mall tab of the favourites page with the first page of the user's saved shops. sc_scjz
 * clears UIGrid_scsc and resets the paging state held by the linked scsc_jzgd. It then posts a
 * usercollect request and builds one scsc_shop row per returned entry. When the page is full it
 * appends a load-more row named scsc_jzgditem, which scsc_jzgd later removes and replaces. When
 * there are no rows, the tishi label shows the empty, error or not-logged-in message instead.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class sc_scsj : MonoBehaviour {

    int count = 0;
    public UIGrid grid;
    public UIPanel scrow;
    public UILabel tishi;
    public scsc_jzgd chushihua;

    public GameObject zhengzaijiazai;

	//Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// This loads the first page of mall favourites (power 7), as sc_wmsj does for the takeaway
    /// ones; scsc_jzgd loads the later pages.
    /// </summary>
    IEnumerator sc_scjz()
    {

        //获取登陆信息
        Person_Msg user_msg = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();

        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs, and every old row is removed, including an earlier load-more row.
        GameObject sp_list = GameObject.Find("UIGrid_scsc");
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

            // Prepares scsc_jzgd for later pages. It adds one to page before each request, so its
            // first call asks for page 2. Count 16 names its rows from item16 on, following item1
            // to item15 made here.
            chushihua.page = 1;
            chushihua.count = 16;
            // Puts the list panel back at its top scroll position before new rows arrive.
            scrow.clipOffset = new Vector2(0, -353);
            scrow.gameObject.transform.localPosition = new Vector3(0, 358, 0);

            dizhi url = new dizhi();

            WWWForm form = new WWWForm();
            form.AddField("key", url.key_jiekou);
            form.AddField("type", "usercollect");

            form.AddField("uid", user_msg.username);
            form.AddField("power", 7);
            form.AddField("Field", "id");
            form.AddField("OrderType", "Desc");
            form.AddField("Page", 1);
            form.AddField("PageSize", 15);

            WWW wq = new WWW(url.jiekou, form);
            // The loading indicator stays visible until the POST completes.
            yield return wq;

            zhengzaijiazai.SetActive(false);

            //判断网络
            if (wq.error == null)
            {
                Debug.Log(wq.text);
                // Success means the reply contains "200" anywhere in its text.
                if (wq.text.Contains("200"))
                {

                    JsonData jd = JsonMapper.ToObject(wq.text);

                    JsonData jdItems = jd["MerList"];

                    // Row names start at item1. Only 1 to 15 entries produce rows; an empty list,
                    // or any longer one, shows 暂无信息.
                    count = 1;

                    //产生子Item
                    if (jdItems.Count <= 15 && jdItems.Count > 0)
                    {

                        for (int i = 0; i < jdItems.Count; i++)
                        {
                            GameObject neirong = (GameObject)Instantiate(Resources.Load("shoucang/scsc_shop"));

                            // The unique name is what the GameObject.Find paths below, such as
                            // item3/dianming, rely on.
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
                            // A minimum order price that parses to zero shows 商家0元起送; any other
                            // value is shown as sent, so 20 gives 商家20元起送.
                            if (float.Parse(jdItems[i]["起送价格"].ToString()) == 0)
                            {
                                dp_qsqingl.text = "商家0元起送";
                            }
                            else
                            {
                                dp_qsqingl.text = "商家" + jdItems[i]["起送价格"] + "元起送";
                            }
                            // The row keeps the shop data so its own handlers can use it later.
                            scsc_item dj_canshu = GameObject.Find(neirong.name).GetComponent<scsc_item>();
                            dj_canshu.username = (string)jdItems[i]["商家用户名"];
                            dj_canshu.ps_price = (string)jdItems[i]["配送费"];
                            dj_canshu.pic = (string)jdItems[i]["图片"];
                            dj_canshu.qisongjia = jdItems[i]["起送价格"].ToString();
                            dj_canshu.shopname = (string)jdItems[i]["店名"];
                            dj_canshu.shop_tel = (string)jdItems[i]["手机"];
                            dj_canshu.shopId = (string)jdItems[i]["商家ID"];

                            // Parks the row off screen; repositionNow lets UIGrid move it into its
                            // slot.
                            sc_shopitem.transform.localPosition = new Vector3(1000, 10000, 0);
                            sc_shopitem.transform.localScale = new Vector3(1, 1, 1);
                            count = count + 1;
                            grid.repositionNow = true;
                            GameObject.Find(neirong.name).SendMessage("loadig_pic");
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
                        // The wait lets the deferred Destroy calls finish, so the childCount below
                        // counts only the new rows plus this load-more row.
                        yield return new WaitForSeconds(0.01f);
                        GameObject jzgd = (GameObject)Instantiate(Resources.Load("shoucang/scsc_jzgditem"));
                        jzgd.name = "scsc_jzgditem";
                        jzgd.transform.parent = GameObject.Find("UIGrid_scsc").transform;

                        //正在加载
                        GameObject zc_jzgd = GameObject.Find(jzgd.name);
                        //计算控件数
                        int zishu = sp_list.transform.childCount;
                        //计算坐标
                        int y = -((zishu - 2)) * (200) - 145;
                        // With 15 rows and the load-more row, zishu is 16 and y is -(14)*200-145 =
                        // -2945.
                        zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
                        zc_jzgd.transform.localPosition = new Vector3(0, y, 0);
                    }
                }
                else
                {
                    // A reply without "200" is also reported as a network error.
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
            // Nothing is requested when the user is not logged in.
            tishi.gameObject.SetActive(true);
            tishi.text = "您还没有登录";

        }


    }
}
