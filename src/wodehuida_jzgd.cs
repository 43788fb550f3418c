/*
 * Loads further pages of the user's helpMyList into UIGrid_wodehuida. Each tw_jizagengduo run
 * posts the stored page with page size 15, removes the old tw_jzgd button after a response
 * containing 200 or re-enables its collider otherwise, then appends rows named from the stored
 * count. page and count carry state between runs and are set to 2 and 16 by jizai_bb_huida
 * whenever the list is rebuilt, so runs follow that first load. A page of 15 or more items adds a
 * new button for the next run; a shorter page adds none, which ends the paging.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class wodehuida_jzgd : MonoBehaviour
{
    public UIGrid grid;
    /// <summary>
    /// Next page to request; page 1 comes from the first load, and this grows by one after each
    /// response containing 200.
    /// </summary>
    public int page = 2;
    /// <summary>
    /// Number for the next row's name, continuing after item15 of the first page.
    /// </summary>
    public int count = 16;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator tw_jizagengduo()
    {
        // The user name is read at each run from the Person_Msg on panduandenglu.
        Person_Msg yonghu = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        string username = yonghu.username;
        GameObject sp_list = GameObject.Find("UIGrid_wodehuida");
        dizhi url = new dizhi();
        WWWForm form = new WWWForm();

        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "helpMyList");
        form.AddField("Uid", username);
        form.AddField("address", 0);
        form.AddField("Field", "提问ID");
        form.AddField("OrderType", "Desc");
        // Sends the stored page, with the same key, type, Uid, address 0 and descending question
        // ID order as the first load.
        form.AddField("page", page);
        form.AddField("PageSize", 15);
        WWW w1 = new WWW(url.jiekou, form);
        // The old button is removed only once a good response is in; after an error it stays, and
        // can be pressed again.
        yield return w1;
        GameObject haizi = GameObject.Find("tw_jzgd");
        // Success here means no transport error and the text 200 anywhere in the response.
        if (haizi != null && w1.error == null && w1.text.Contains("200"))
        {
            Destroy(haizi);
        }
        else if (haizi != null)
        {
            haizi.GetComponent<BoxCollider>().enabled = true;
        }
        Debug.Log(w1.text);
        // After a transport error the run ends with only a log line; the hint label is not used
        // here.
        if (w1.error == null)
        {
            if (w1.text.Contains("200"))
            {
                JsonData jd = JsonMapper.ToObject(w1.text);
                JsonData jdItems = jd["MerMsg"];
                 // The page advances on any response containing 200, even an empty one: page 2
                 // becomes 3, so the next run asks for page 3.
                 page+=1;
                // An empty item list adds no rows and no new button; the old button was already
                // destroyed above, so paging stops.
                if (jdItems.Count < 15 && jdItems.Count > 0)
                {
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = (GameObject)Instantiate(Resources.Load("bb_allquestion_item"));
                        // Names continue from count: 7 rows on page 2 become item16 to item22,
                        // leaving count at 23.
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_wodehuida").transform;
                       GameObject item = GameObject.Find(o.name);
                       UILabel neirong = GameObject.Find(o.name + "/content").GetComponent<UILabel>();
                       neirong.text = (string)jdItems[i]["提问内容"];
                       UILabel dizhi = GameObject.Find(o.name + "/address").GetComponent<UILabel>();
                       dizhi.text = (string)jdItems[i]["提问地址"];
                       UILabel time = GameObject.Find(o.name + "/time").GetComponent<UILabel>();
                       time.text = (string)jdItems[i]["提问时间"];
                       UILabel tiwenren = GameObject.Find(o.name + "/uid").GetComponent<UILabel>();
                       tiwenren.text = (string)jdItems[i]["提问人"];
                       UILabel cishu = GameObject.Find(o.name + "/count").GetComponent<UILabel>();
                       cishu.text = "已有" + jdItems[i]["回答次数"].ToString() + "人回答";
                       item_dianjia danyuan = GameObject.Find(o.name).GetComponent<item_dianjia>();
                       danyuan.id = (string)jdItems[i]["提问ID"];
                       danyuan.pic_name = (string)jdItems[i]["图片"];
                       danyuan.content = (string)jdItems[i]["提问内容"];
                       danyuan.time = (string)jdItems[i]["提问时间"];
                       danyuan.address = (string)jdItems[i]["提问地址"];
                       danyuan.uid = (string)jdItems[i]["提问人"];
                       danyuan.cishu = jdItems[i]["回答次数"].ToString();
                       string tu_pic = (string)jdItems[i]["图片"];
                       UITexture texure = GameObject.Find(o.name + "/Texture").GetComponent<UITexture>();
                       // Blank or whitespace-only picture names hide the texture; other names
                       // start the row's jiazai_pic download.
                       if (tu_pic.Trim() == string.Empty)
                       {
                           texure.gameObject.SetActive(false);
                       }
                       else
                       {
                           GameObject.Find(o.name).SendMessage("jiazai_pic");
                       }
                        // Rows start far away at scale 1 and take their place when the grid
                        // repositions.
                        item.transform.localPosition = new Vector3(1000f, 10000f, 0f);
                        item.transform.localScale = new Vector3(1f, 1f, 1f);
                        count += 1;
                        grid.repositionNow = true;
                    }
                }
                else if (jdItems.Count >= 15)
                {
                    // A full page of 15 rows becomes item16 to item30 on page 2, leaving count at
                    // 31.
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = (GameObject)Instantiate(Resources.Load("bb_allquestion_item"));
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("UIGrid_wodehuida").transform;
                        GameObject item = GameObject.Find(o.name);
                        UILabel neirong = GameObject.Find(o.name + "/content").GetComponent<UILabel>();
                        neirong.text = (string)jdItems[i]["提问内容"];
                        UILabel dizhi = GameObject.Find(o.name + "/address").GetComponent<UILabel>();
                        dizhi.text = (string)jdItems[i]["提问地址"];
                        UILabel time = GameObject.Find(o.name + "/time").GetComponent<UILabel>();
                        time.text = (string)jdItems[i]["提问时间"];
                        UILabel tiwenren = GameObject.Find(o.name + "/uid").GetComponent<UILabel>();
                        tiwenren.text = (string)jdItems[i]["提问人"];
                        UILabel cishu = GameObject.Find(o.name + "/count").GetComponent<UILabel>();
                        cishu.text = "已有" + jdItems[i]["回答次数"].ToString() + "人回答";
                        item_dianjia danyuan = GameObject.Find(o.name).GetComponent<item_dianjia>();
                        danyuan.id = (string)jdItems[i]["提问ID"];
                        danyuan.pic_name = (string)jdItems[i]["图片"];
                        danyuan.content = (string)jdItems[i]["提问内容"];
                        danyuan.time = (string)jdItems[i]["提问时间"];
                        danyuan.address = (string)jdItems[i]["提问地址"];
                        danyuan.uid = (string)jdItems[i]["提问人"];
                        danyuan.cishu = jdItems[i]["回答次数"].ToString();
                        string tu_pic = (string)jdItems[i]["图片"];
                        UITexture texure = GameObject.Find(o.name + "/Texture").GetComponent<UITexture>();
                        if (tu_pic.Trim() == string.Empty)
                        {
                            texure.gameObject.SetActive(false);
                        }
                        else
                        {
                            GameObject.Find(o.name).SendMessage("jiazai_pic");
                        }
                        item.transform.localPosition = new Vector3(1000f, 10000f, 0f);
                        item.transform.localScale = new Vector3(1f, 1f, 1f);
                        count += 1;
                        grid.repositionNow = true;
                    }
                    // The pause lets a frame pass, so the old button destroyed above has left the
                    // grid before the new one is added and the children are counted.
                    yield return new WaitForSeconds(0.01f);
                    GameObject jzgd = (GameObject)Instantiate(Resources.Load("bb_wdtw_jzgd"));
                    jzgd.name = "tw_jzgd";
                    jzgd.transform.parent = GameObject.Find("UIGrid_wodehuida").transform;
                    GameObject zc_jzgd = GameObject.Find(jzgd.name);
                    // sp_list is the grid found at the start of the run; 30 rows plus the new
                    // button give 31 children and y = -(31 - 2) * 200 - 150 = -5950.
                    int zishu = sp_list.transform.childCount;
                    int y = (-(zishu - 2) * 200) - 150;
                    zc_jzgd.transform.localScale = new Vector3(1f, 1f, 1f);
                    zc_jzgd.transform.localPosition = new Vector3(0f, y, 0f);
                }
            }
        }
    }
}
