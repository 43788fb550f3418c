/*
 * Rebuilds the current user's own question list from the first server page. The coroutine
 * jz_wodetw hides the hint, shows the refresh indicator, resets the panel scroll and sets the
 * wodehuida_jzgd loader to page 2 and row number 16, empties UIGrid_wodehuida, waits, then posts a
 * helpMyList request with the user name and address 0. Items become rows built from the same
 * bb_allquestion_item prefab the all-questions list uses, with labels and item_dianjia fields
 * filled; 15 or more items also add the tw_jzgd load-more button, which wodehuida_jzgd finds by
 * name when it loads further pages.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using LitJson;
public class jizai_bb_huida : MonoBehaviour {

    // Use this for initialization
public UIGrid grid;
   /// <summary>
   /// Running row number for names "item" + count, restarting at 1 on each rebuild.
   /// </summary>
   private int count;
   public UIPanel xilaliebiao;
    public UILabel tishi;
    public GameObject shuaxin;
   void Start () {
	
	}

    void Update()
    {

    }
    IEnumerator jz_wodetw()
    {
        tishi.gameObject.SetActive(false);
        shuaxin.SetActive(true);
        // Resets the scrolling panel to its own fixed clip offset and position before the list is
        // filled again.
        xilaliebiao.clipOffset = new Vector2(0, 5);
        xilaliebiao.gameObject.transform.localPosition = new Vector3(0, -5, 0);
        // These values make the loader's first press ask for page 2 and name rows from item16,
        // after the 15 rows of page 1 added here.
        wodehuida_jzgd shezhi = GameObject.Find("wdtw_jzgd").GetComponent<wodehuida_jzgd>();
        shezhi.page = 2;
        shezhi.count = 16;
         Person_Msg yonghu = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
         string username = yonghu.username;
        GameObject sp_list = GameObject.Find("UIGrid_wodehuida");
         // Destroy is deferred to the end of the frame, so the loop's childCount stays fixed and
         // every old row and old button is marked; the 0.1 second pause lets them leave the grid
         // first.
         if (sp_list.transform.childCount > 0)
        {
            for (int j = 0; j < sp_list.transform.childCount; j++)
            {
                GameObject go = sp_list.transform.GetChild(j).gameObject;
                Destroy(go);
            }
        }
        yield return new WaitForSeconds(0.1f);
         dizhi url = new dizhi();
         WWWForm form = new WWWForm();
        // The request sends the key, list type helpMyList and the user name as Uid, sorted by
        // question ID in descending order, page 1 with 15 rows.
        form.AddField("Key", url.key_jiekou);
         form.AddField("Type", "helpMyList");
        form.AddField("Uid", username);
         // address is sent as 0 instead of a province and city string.
         form.AddField("address", 0);
         form.AddField("Field", "提问ID");
         form.AddField("OrderType", "Desc");
         form.AddField("page", 1);
         form.AddField("PageSize", 15);
         WWW w1 = new WWW(url.jiekou, form);
         yield return w1;
         // The refresh indicator is hidden as soon as the request ends, on success or error.
         shuaxin.SetActive(false);
         Debug.Log(w1.text);
         if (w1.error == null)
         {
        // The result field is parsed and compared as text, so only a result of exactly 200 passes;
        // the body is then parsed a second time to reach MerMsg.
        if (JsonMapper.ToObject(w1.text)["result"].ToString() == "200")
         {
             JsonData jd = JsonMapper.ToObject(w1.text);
             JsonData jdItems = jd["MerMsg"];
             
             // From 1 to 14 items, rows are added without a load-more button; 15 or more also get
             // the button; zero shows the no-information text.
             if (jdItems.Count < 15 && jdItems.Count > 0)
             {
                 // Numbering starts at item1 since the grid was just emptied.
                 count = 1;
                 for (int i = 0; i < jdItems.Count; i++)
                 {
                     GameObject o = (GameObject)Instantiate(Resources.Load("bb_allquestion_item"));
                     o.name = "item" + count;
                     o.transform.parent = GameObject.Find("UIGrid_wodehuida").transform;
                     // Finds the row and its labels by global name, so "itemN" and "itemN/content"
                     // and the rest must be unique in the scene when this runs.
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
                     // Builds the answer-count sentence, e.g. 2 gives 已有2人回答; ToString also
                     // handles a numeric value.
                     cishu.text = "已有" + jdItems[i]["回答次数"].ToString() + "人回答";
                     item_dianjia danyuan = GameObject.Find(o.name).GetComponent<item_dianjia>();
                     danyuan.id = (string)jdItems[i]["提问ID"];
                     danyuan.pic_name = (string)jdItems[i]["图片"];
                     danyuan.content = (string)jdItems[i]["提问内容"];
                     danyuan.time = (string)jdItems[i]["提问时间"];
                     danyuan.address = (string)jdItems[i]["提问地址"];
                     danyuan.uid = (string)jdItems[i]["提问人"];
                     // These fields carry the row's data to its click handler and picture
                     // download.
                     danyuan.cishu = jdItems[i]["回答次数"].ToString();
                     string tu_pic = (string)jdItems[i]["图片"];
                     UITexture texure = GameObject.Find(o.name + "/Texture").GetComponent<UITexture>();
                     // Blank or whitespace-only picture names hide the texture; any other name
                     // starts the row's jiazai_pic download.
                     if (tu_pic.Trim() == string.Empty)
                     {
                         texure.gameObject.SetActive(false);
                     }
                     else
                     {
                         GameObject.Find(o.name).SendMessage("jiazai_pic");
                     }
                     // Each row starts far away at scale 1 and reaches its place when the grid
                     // repositions on its next update.
                     item.transform.localPosition = new Vector3(1000f, 10000f, 0f);
                     item.transform.localScale = new Vector3(1f, 1f, 1f);
                     count += 1;
                     grid.repositionNow = true;
                 }
             }
             else if (jdItems.Count >= 15)
             {
                 // Same row building as the branch above, followed by the load-more button.
                 count = 1;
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
                 // Lets a frame pass before the button is added and the children are counted.
                 yield return new WaitForSeconds(0.01f);
                 GameObject jzgd = (GameObject)Instantiate(Resources.Load("bb_wdtw_jzgd"));
                 jzgd.name = "tw_jzgd";
                 jzgd.transform.parent = GameObject.Find("UIGrid_wodehuida").transform;
                 GameObject zc_jzgd = GameObject.Find(jzgd.name);
                 int zishu = sp_list.transform.childCount;
                 // The count includes the new button: 15 rows plus the button give 16 children and
                 // y = -(16 - 2) * 200 - 150 = -2950.
                 int y = (-(zishu - 2) * 200) - 150;
                 zc_jzgd.transform.localScale = new Vector3(1f, 1f, 1f);
                 zc_jzgd.transform.localPosition = new Vector3(0f, y, 0f);
             }
             else
             {
                 // An empty MerMsg array shows the no-information text.
                 tishi.gameObject.SetActive(true);
                 tishi.text = "暂无信息"; 
             }
         }
        else
        {
            // Responses whose result is not 200 end here with only a log line.
            Debug.Log("weizhicuowu");
        }
        }
         else
         {
         // Shown only for transport errors. A response whose result is not 200 is only logged.
         tishi.gameObject.SetActive(true);
         tishi.text = "网络不给力，请检查网络"; 
         }
}
}
