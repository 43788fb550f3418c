/*
 * Fetches the next page of all questions for the user's province and city and appends its items to
 * the UIGrid_all_bbquestion grid. Each call of tw_jizagengduo posts a helpList request with the
 * current page, then either removes the old load-more button named tw_jzgd or re-enables it. Items
 * are numbered from count, which carries on across calls. Page advances only after a good reply
 * with items. A full page of 15 adds a fresh load-more button at the end, so the next tap loads
 * the following page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
public class question_jiazaigengduo : MonoBehaviour  //全部的答题的加载更多
{
    /// <summary>
    /// Grid asked to lay out its children again after each new item.
    /// </summary>
    public UIGrid grid;      //listView控件
    /// <summary>
    /// Next page to request. It starts at 2 and goes up by one after each good reply with at least
    /// one item; a reply with no items leaves it unchanged.
    /// </summary>
    public int page = 2;
    /// <summary>
    /// Number for the next item name. Starting at 16 follows item1 to item15, and after one full
    /// page here it becomes 31.
    /// </summary>
    public int count = 16;

	void Start () {
	
	}
	// Update is called once per frame
	void Update () {

	}
    //全部问题加载更多
    IEnumerator tw_jizagengduo()
    {
        Person_Msg yonghu = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        string username = yonghu.username;

        diqu_xinxi addressss = (diqu_xinxi)GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
        // Built from sheng and shi with a comma after each, so it ends in a comma; xian is not
        // part of it.
        string rendizhi = addressss.sheng + "," + addressss.shi + ",";
        dizhi url = new dizhi();
        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "helpList");
        form.AddField("pow", 1);
        form.AddField("Uid", username);
        form.AddField("address", rendizhi);
        form.AddField("Field", "提问ID");
        form.AddField("OrderType", "Desc");
        form.AddField("page", page);
        form.AddField("PageSize", 15);

        WWW w1 = new WWW(url.jiekou, form);
        yield return w1;
        // Success is the reply's parsed result 200, not those digits anywhere in its text.
        bool chenggong = w1.error == null && JsonMapper.ToObject(w1.text)["result"].ToString() == "200";
        // The old load-more button is removed only after a good reply arrives, so it stays visible
        // while waiting; after a failed request or an error reply it stays, and can be tapped again.
        GameObject haizi = GameObject.Find("tw_jzgd");
        // chenggong is worked out before the button check. Its && means the reply text is parsed
        // only when the request itself had no error.
        if (haizi != null && chenggong)
        {
            UnityEngine.GameObject.Destroy(haizi);
        }
        else if (haizi != null)
        {
            haizi.GetComponent<BoxCollider>().enabled = true;
        }

        Debug.Log(w1.text);
        // chenggong already implies no request error, so the weizhicuowu branch below is reached
        // only for a reply whose result is not 200.
        if (w1.error == null)
        {
            if (chenggong)
            {
                JsonData jd = LitJson.JsonMapper.ToObject(w1.text);
                JsonData jdItems = jd["MerMsg"];
                // From 1 to 14 items the page is appended and no new button is added, which ends
                // the paging. With 15 or more a new button is also added. With 0 items only meiyou
                // is logged and page stays the same.
                if (jdItems.Count < 15 && jdItems.Count > 0)
                {
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        // The bb_allquestion_item prefab carries an item_dianjia component, which
                        // receives the question's fields below.
                        GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("bb_allquestion_item"));
                        // Names continue from count so they don't clash with items already in the
                        // grid; GameObject.Find by name relies on this.
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_all_bbquestion").transform;
                        GameObject item = GameObject.Find(o.name);

                        UILabel neirong = (UILabel)GameObject.Find(o.name + "/content").GetComponent<UILabel>();
                        neirong.text = (string)jdItems[i]["提问内容"];
                        UILabel dizhi = (UILabel)GameObject.Find(o.name + "/address").GetComponent<UILabel>();
                        dizhi.text = (string)jdItems[i]["提问地址"];
                        UILabel time = (UILabel)GameObject.Find(o.name + "/time").GetComponent<UILabel>();
                        time.text = (string)jdItems[i]["提问时间"];
                        UILabel tiwenren = (UILabel)GameObject.Find(o.name + "/uid").GetComponent<UILabel>();
                        tiwenren.text = (string)jdItems[i]["提问人"];
                        UILabel cishu = (UILabel)GameObject.Find(o.name + "/count").GetComponent<UILabel>();
                        // ToString() reads the answer count whether the reply gives it as a JSON
                        // number or a string.
                        cishu.text = "已有" + jdItems[i]["回答次数"].ToString() + "人回答";
                        item_dianjia danyuan = (item_dianjia)GameObject.Find(o.name).GetComponent<item_dianjia>();
                        danyuan.id = (string)jdItems[i]["提问ID"];
                        danyuan.pic_name = (string)jdItems[i]["图片"];
                        danyuan.content = (string)jdItems[i]["提问内容"];
                        danyuan.time = (string)jdItems[i]["提问时间"];
                        danyuan.address = (string)jdItems[i]["提问地址"];
                        danyuan.uid = (string)jdItems[i]["提问人"];
                        danyuan.cishu = jdItems[i]["回答次数"].ToString();
                        string tu_pic = (string)jdItems[i]["图片"];
                        //判断是否有图片，没有就将图片设为不不可见
                        UITexture texure = (UITexture)GameObject.Find(o.name + "/Texture").GetComponent<UITexture>();
                        // An image name of only spaces hides the texture; otherwise SendMessage
                        // asks the new item to run jiazai_pic.
                        if (tu_pic.Trim() == string.Empty)
                        {
                            texure.gameObject.SetActive(false);
                        }
                        else
                        {
                            GameObject.Find(o.name).SendMessage("jiazai_pic");
                        }
                        // Parked far off screen with its scale reset to 1, because setting
                        // transform.parent keeps the world transform. The grid then places the
                        // item when it repositions.
                        item.transform.localPosition = new Vector3(1000, 10000, 0);

                        item.transform.localScale = new Vector3(1, 1, 1);
                        count++;
                        grid.repositionNow = true;
                    }
                    // Raised once after the loop, for the whole page.
                    page++;
                }
                else if (jdItems.Count >= 15)
                {
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("bb_allquestion_item"));
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_all_bbquestion").transform;
                        GameObject item = GameObject.Find(o.name);

                        UILabel neirong = (UILabel)GameObject.Find(o.name + "/content").GetComponent<UILabel>();
                        neirong.text = (string)jdItems[i]["提问内容"];
                        UILabel dizhi = (UILabel)GameObject.Find(o.name + "/address").GetComponent<UILabel>();
                        dizhi.text = (string)jdItems[i]["提问地址"];
                        UILabel time = (UILabel)GameObject.Find(o.name + "/time").GetComponent<UILabel>();
                        time.text = (string)jdItems[i]["提问时间"];
                        UILabel tiwenren = (UILabel)GameObject.Find(o.name + "/uid").GetComponent<UILabel>();
                        tiwenren.text = (string)jdItems[i]["提问人"];
                        UILabel cishu = (UILabel)GameObject.Find(o.name + "/count").GetComponent<UILabel>();
                        cishu.text = "已有" + jdItems[i]["回答次数"].ToString() + "人回答";
                        item_dianjia danyuan = (item_dianjia)GameObject.Find(o.name).GetComponent<item_dianjia>();
                        danyuan.id = (string)jdItems[i]["提问ID"];
                        danyuan.pic_name = (string)jdItems[i]["图片"];
                        danyuan.content = (string)jdItems[i]["提问内容"];
                        danyuan.time = (string)jdItems[i]["提问时间"];
                        danyuan.address = (string)jdItems[i]["提问地址"];
                        danyuan.uid = (string)jdItems[i]["提问人"];
                        danyuan.cishu = jdItems[i]["回答次数"].ToString();
                        string tu_pic = (string)jdItems[i]["图片"];
                        //判断是否有图片，没有就将图片设为不不可见
                        UITexture texure = (UITexture)GameObject.Find(o.name + "/Texture").GetComponent<UITexture>();
                        if (tu_pic.Trim() == string.Empty)
                        {
                            texure.gameObject.SetActive(false);
                        }
                        else
                        {
                            GameObject.Find(o.name).SendMessage("jiazai_pic");
                        }
                        item.transform.localPosition = new Vector3(1000, 10000, 0);

                        item.transform.localScale = new Vector3(1, 1, 1);
                        count++;
                        grid.repositionNow = true;
                    }
                    page++;
                    // At least a frame passes here. So the old tw_jzgd destroyed above is gone
                    // before the new one is looked up by that same name and before the children
                    // are counted.
                    yield return new WaitForSeconds(0.01f);

                    GameObject jzgd = (GameObject)GameObject.Instantiate(Resources.Load("bb_wdtw_jzgd"));
                    jzgd.name = "tw_jzgd";
                    jzgd.transform.parent = GameObject.Find("UIGrid_all_bbquestion").transform;
                    GameObject zc_jzgd = GameObject.Find(jzgd.name);

                    GameObject sp_list = GameObject.Find("UIGrid_all_bbquestion");
                    int zishu = sp_list.transform.childCount;
                    // Worked example: 30 items in the grid plus the new button give 31 children,
                    // so y = -(31 - 2) * 200 - 150 = -5950.
                    int y = -(zishu - 2) * 200 - 150;
                    zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
                    zc_jzgd.transform.localPosition = new Vector3(0, y, 0);
                }

                else
                {
                    Debug.Log("meiyou");
                }
            }
            else
            {
                Debug.Log("weizhicuowu");
            }
        }
        else
        {
            // A failed request only logs wangluo; any old button has already been re-enabled
            // above.
            Debug.Log("wangluo");
        }
    }
}
