/*
 * Loads the first page of the logged-in user's own questions into an NGUI grid, with one list item
 * per question. The coroutine jz_wodetw resets the scroll panel and the load-more state held on
 * the wdtw_jzgd object, clears the grid, and posts a helpList request with the user's Uid. It then
 * fills prefab items from the reply's MerMsg array. Each item's bb_wdtw_item component also
 * receives the question's fields, which it later uses to open details and load the picture. When a
 * full page of 15 comes back, a load-more button is appended below the items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public class bb_jzwdtw : MonoBehaviour//加载我的问题
{
    public UIGrid grid;      //listView控件
    /// <summary>
    /// Running number used to name items item1, item2 and so on. It restarts at 1 on each load, so
    /// the same names come back after a reload.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// Scroll panel whose clip offset and position are put back to the start before each load.
    /// </summary>
    public UIPanel xilaliebiao;
    /// <summary>
    /// Message label. It is hidden during a load and shown with text when no items or a network
    /// error come back.
    /// </summary>
    public UILabel tishi;
    /// <summary>
    /// Indicator shown from the start of a load until the reply arrives, whatever the outcome.
    /// </summary>
    public GameObject shuaxin_tishi;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    IEnumerator jz_wodetw()
    {
        tishi.gameObject.SetActive(false);
        shuaxin_tishi.SetActive(true);


        // Offset and position move by the same 4.5 in opposite directions. This returns the scroll
        // view to one fixed place while what it shows stays aligned.
        xilaliebiao.clipOffset = new Vector2(0, 4.5f);
        xilaliebiao.gameObject.transform.localPosition = new Vector3(0, -4.5f, 0);
        bb_wdtw_jzgd shezhi = (bb_wdtw_jzgd)GameObject.Find("wdtw_jzgd").GetComponent<bb_wdtw_jzgd>();
        // Starting values for the load-more component. This load fetches page 1 with 15 items
        // named item1 to item15, so the next page is 2 and the next item number is 16.
        shezhi.page = 2;
        shezhi.count = 16;

        Person_Msg yonghu = (Person_Msg)GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        string username = yonghu.username;
        //清空listview
        GameObject sp_list = GameObject.Find("bb_wdtwUIGrid");
        // Destroy only takes effect at the end of the frame, so childCount stays fixed during this
        // loop and every child is visited.
        if (sp_list.transform.childCount > 0)
        {
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                UnityEngine.GameObject.Destroy(go);
            }
        }
        // The wait lets the destroyed items actually go, so that GameObject.Find on the reused
        // names item1, item2 and so on finds only the new items.
        yield return new WaitForSeconds(0.1f);
        dizhi url = new dizhi();
        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "helpList");
        form.AddField("pow", 2);
        form.AddField("Uid", username);
        form.AddField("address", 0);
        form.AddField("Field", "提问ID");
        form.AddField("OrderType", "Desc");
        form.AddField("page", 1);
        // PageSize 15 is the number the branches below test against: fewer items mean the last
        // page, while 15 mean more may follow.
        form.AddField("PageSize", 15);

        WWW w1 = new WWW(url.jiekou, form);
        yield return w1;
        shuaxin_tishi.SetActive(false);

        Debug.Log(w1.text);
        if (w1.error == null)
        {

            // The reply counts as good when its raw text contains 200 anywhere; only then is it
            // parsed and MerMsg read.
            if (w1.text.Contains("200"))
            {
                JsonData jd = LitJson.JsonMapper.ToObject(w1.text);
                JsonData jdItems = jd["MerMsg"];
                // There are three cases on the item count. From 1 to 14 items the list is built
                // only; 15 or more also add a load-more button; 0 shows 暂无信息 in tishi.
                if (jdItems.Count < 15 && jdItems.Count > 0)
                {
                    count = 1;
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        // The prefab is loaded from Resources by name. Setting transform.parent
                        // keeps its world transform, which is why scale and position are set again
                        // below.
                        GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("bb_wdtw_item"));
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("bb_wdtwUIGrid").transform;
                        GameObject item = GameObject.Find(o.name);
                        // Only the first item loses its Sprite_s child; all later ones keep it.
                        if (count == 1)
                        {
                            GameObject sx = GameObject.Find(o.name + "/Sprite_s");
                            UnityEngine.GameObject.Destroy(sx);
                        }

                        UILabel neirong = (UILabel)GameObject.Find(o.name + "/content").GetComponent<UILabel>();
                        neirong.text = (string)jdItems[i]["提问内容"];
                        UILabel dizhi = (UILabel)GameObject.Find(o.name + "/address").GetComponent<UILabel>();
                        dizhi.text = (string)jdItems[i]["提问地址"];
                        UILabel time = (UILabel)GameObject.Find(o.name + "/time").GetComponent<UILabel>();
                        time.text = (string)jdItems[i]["提问时间"];
                        UILabel tiwenren = (UILabel)GameObject.Find(o.name + "/uid").GetComponent<UILabel>();
                        tiwenren.text = (string)jdItems[i]["提问人"];
                        UILabel cishu = (UILabel)GameObject.Find(o.name + "/count").GetComponent<UILabel>();
                        cishu.text = "已有" + (string)jdItems[i]["回答次数"] + "人回答";
                    
                        // The item's component keeps the raw fields so its click handler and
                        // picture loader can use them later.
                        bb_wdtw_item danyuan = (bb_wdtw_item)GameObject.Find(o.name).GetComponent<bb_wdtw_item>();
                        danyuan.id = (string)jdItems[i]["提问ID"];
                        danyuan.pic_name = (string)jdItems[i]["图片"];
                        danyuan.content = (string)jdItems[i]["提问内容"];
                        danyuan.time = (string)jdItems[i]["提问时间"];
                        danyuan.address = (string)jdItems[i]["提问地址"];
                        danyuan.uid = (string)jdItems[i]["提问人"];
                        danyuan.cishu = (string)jdItems[i]["回答次数"];
                        string tu_pic = (string)jdItems[i]["图片"];
                        //判断是否有图片，没有就将图片设为不不可见
                        UITexture texure = (UITexture)GameObject.Find(o.name + "/Texture").GetComponent<UITexture>();
                        // An image name of only spaces counts as no image and the texture is
                        // hidden. Otherwise SendMessage starts the item's jiazai_pic coroutine,
                        // which downloads the image into that texture.
                        if (tu_pic.Trim() == string.Empty)
                        {
                            texure.gameObject.SetActive(false);
                        }
                        else
                        {
                            GameObject.Find(o.name).SendMessage("jiazai_pic");
                        }
                        // The item is parked far off screen; repositionNow then asks the grid to
                        // lay its children out again.
                        item.transform.localPosition = new Vector3(1000, 10000, 0);

                        item.transform.localScale = new Vector3(1, 1, 1);
                        count++;
                        grid.repositionNow = true;
                    }
                }
                else if (jdItems.Count >= 15)
                {
                    // Builds items the same way as the branch above; a full page then also gets
                    // the load-more button.
                    count = 1;
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("bb_wdtw_item"));
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("bb_wdtwUIGrid").transform;
                        GameObject item = GameObject.Find(o.name);
                        if (count == 1)
                        {
                            GameObject sx = GameObject.Find(o.name + "/Sprite_s");
                            UnityEngine.GameObject.Destroy(sx);
                        }

                        UILabel neirong = (UILabel)GameObject.Find(o.name + "/content").GetComponent<UILabel>();
                        neirong.text = (string)jdItems[i]["提问内容"];
                        UILabel dizhi = (UILabel)GameObject.Find(o.name + "/address").GetComponent<UILabel>();
                        dizhi.text = (string)jdItems[i]["提问地址"];
                        UILabel time = (UILabel)GameObject.Find(o.name + "/time").GetComponent<UILabel>();
                        time.text = (string)jdItems[i]["提问时间"];
                        UILabel tiwenren = (UILabel)GameObject.Find(o.name + "/uid").GetComponent<UILabel>();
                        tiwenren.text = (string)jdItems[i]["提问人"];
                        UILabel cishu = (UILabel)GameObject.Find(o.name + "/count").GetComponent<UILabel>();
                        cishu.text = "已有" + (string)jdItems[i]["回答次数"] + "人回答";
                        bb_wdtw_item danyuan = (bb_wdtw_item)GameObject.Find(o.name).GetComponent<bb_wdtw_item>();
                        danyuan.id = (string)jdItems[i]["提问ID"];
                        danyuan.pic_name = (string)jdItems[i]["图片"];
                        danyuan.content = (string)jdItems[i]["提问内容"];
                        danyuan.time = (string)jdItems[i]["提问时间"];
                        danyuan.address = (string)jdItems[i]["提问地址"];
                        danyuan.uid = (string)jdItems[i]["提问人"];
                        danyuan.cishu = (string)jdItems[i]["回答次数"];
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
                    // At least a frame passes during this wait before the button is created and
                    // the children are counted.
                    yield return new WaitForSeconds(0.01f);
                    GameObject jzgd = (GameObject)GameObject.Instantiate(Resources.Load("bb_wdtw_jzgd"));
                    // The button is named tw_jzgd, the name question_jiazaigengduo looks up to
                    // remove or re-enable it after its own request.
                    jzgd.name = "tw_jzgd";
                    jzgd.transform.parent = GameObject.Find("bb_wdtwUIGrid").transform;
                    GameObject zc_jzgd = GameObject.Find(jzgd.name);

                    // Worked example: 15 items plus the new button give 16 children, so y = -(16 -
                    // 2) * 200 - 150 = -2950.
                    int zishu = sp_list.transform.childCount;
                    int y = -(zishu - 2) * 200 - 150;
                    zc_jzgd.transform.localScale = new Vector3(1, 1, 1);
                    zc_jzgd.transform.localPosition = new Vector3(0, y, 0);
                }

                else
                {
                    tishi.gameObject.SetActive(true);
                    tishi.text = "暂无信息";
                }
            }
            else
            {
                // A reply without 200 in its text is only logged; the list stays empty and tishi
                // stays hidden.
                Debug.Log("weizhicuowu");
            }
        }
        else
        {
            // A failed request leaves the cleared list empty and shows the network message in
            // tishi.
            tishi.gameObject.SetActive(true);
            tishi.text = "网络不给力，请检查网络";
        }

    }





}
