/*
 * Rebuilds the list of all help questions from the first page the server returns. The coroutine
 * jz_allquestion, started by name through SendMessage, hides the hint, shows the refresh
 * indicator, resets the panel scroll and the page and row counters of the question_jiazaigengduo
 * loader on wdtw_jzgd, empties the grid and then posts a helpList request filtered by the user's
 * province and city. Each returned item becomes an instantiated row whose labels and item_dianjia
 * fields are filled from the JSON; a page of 15 or more items also adds a load-more button below
 * the rows.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using LitJson;
public class jizai_allquestion : MonoBehaviour {
    public UIGrid grid;
   /// <summary>
   /// Running row number: rows are named "item" + count, restarting at item1 on each rebuild, so
   /// names stay unique only because the old rows are destroyed first.
   /// </summary>
   private int count;
   public UIPanel xilaliebiao;
    public UILabel tishi;
    public GameObject shuaxin;
    // Use this for initialization
   void Start () {
	
	}

    void Update()
    {

    }
    IEnumerator jz_allquestion()
    {
        tishi.gameObject.SetActive(false);
        shuaxin.SetActive(true);
        // Puts the scrolling panel back to a fixed clip offset and position, so each rebuild
        // starts from the same scroll state.
        xilaliebiao.clipOffset = new Vector2(0, 2.640015f);
        xilaliebiao.gameObject.transform.localPosition = new Vector3(0, -3, 0);
        // The loader's next request must ask for page 2 and name its rows from item16, following
        // the 15 rows loaded here as page 1.
        question_jiazaigengduo shezhi = GameObject.Find("wdtw_jzgd").GetComponent<question_jiazaigengduo>();
        shezhi.page = 2;
        shezhi.count = 16;
        diqu_xinxi addressss = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
        // The address filter is the province and the city, each followed by a comma: province P
        // and city C give "P,C,".
        string rendizhi = addressss.sheng + "," + addressss.shi + ",";
         Person_Msg yonghu = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
         string username = yonghu.username;
        GameObject sp_list = GameObject.Find("UIGrid_all_bbquestion");
        // Destroy takes effect only at the end of the frame, so childCount does not change inside
        // the loop and every old row, along with any old load-more button, is marked; the pause
        // below lets them leave the grid before new rows are added and counted.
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
        // The request sends the key, list type helpList, pow 1, the user name as Uid and the
        // address filter, sorted by question ID in descending order, page 1 with 15 rows.
        form.AddField("Key", url.key_jiekou);
         form.AddField("Type", "helpList");
        form.AddField("pow", 1);
        form.AddField("Uid", username);
         form.AddField("address", rendizhi);
         form.AddField("Field", "提问ID");
         form.AddField("OrderType", "Desc");
         form.AddField("page", 1);
         form.AddField("PageSize", 15);
         WWW w1 = new WWW(url.jiekou, form);
         yield return w1;
         // The refresh indicator goes away once the request ends, whether it failed or not.
         shuaxin.SetActive(false);
         Debug.Log(w1.text);
         if (w1.error == null)
         {
        // Success is a plain substring test, so any response text containing 200 anywhere goes on
        // to JSON parsing.
        if (w1.text.Contains("200"))
         {
             JsonData jd = JsonMapper.ToObject(w1.text);
             // The question items are in the MerMsg array.
             JsonData jdItems = jd["MerMsg"];
             
             // From 1 to 14 items, rows are added with no load-more button; 15 or more items also
             // get the button; zero items shows the no-information text.
             if (jdItems.Count < 15 && jdItems.Count > 0)
             {
                 // Names restart at item1 because the grid was just emptied.
                 count = 1;
                 for (int i = 0; i < jdItems.Count; i++)
                 {
                     GameObject o = (GameObject)Instantiate(Resources.Load("bb_allquestion_item"));
                     o.name = "item" + count;
                     // The row is looked up again by its global name below, so itemN and its
                     // content, address, time, uid, count and Texture children must be unique in
                     // the scene.
                     o.transform.parent = GameObject.Find("UIGrid_all_bbquestion").transform;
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
                     // The answer count is set into a sentence, e.g. 3 gives 已有3人回答; ToString
                     // rather than a string cast lets a numeric JSON value work.
                     cishu.text = "已有" + jdItems[i]["回答次数"].ToString() + "人回答";
                     // item_dianjia keeps the row's data for the click handler and for the picture
                     // download.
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
                     
                     // Rows start far outside the view at scale 1; repositionNow makes the grid
                     // lay them out in order on its next update.
                     item.transform.localPosition = new Vector3(1000f, 10000f, 0f);
                     item.transform.localScale = new Vector3(1f, 1f, 1f);
                     count += 1;
                     grid.repositionNow = true;
                     // A blank or whitespace-only picture name hides the row's texture; any other
                     // name makes the row start jiazai_pic to download it.
                     if (tu_pic.Trim() == string.Empty)
                     {
                         texure.gameObject.SetActive(false);
                     }
                     else
                     {
                         GameObject.Find(o.name).SendMessage("jiazai_pic");
                     }
                 }
             }
             else if (jdItems.Count >= 15)
             {
                 // Same row building as above; only this branch ends with a load-more button.
                 count = 1;
                 for (int i = 0; i < jdItems.Count; i++)
                 {
                     GameObject o = (GameObject)Instantiate(Resources.Load("bb_allquestion_item"));
                     o.name = "item" + count;
                     o.transform.parent = GameObject.Find("UIGrid_all_bbquestion").transform;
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
                 // A short pause lets a frame pass before the button is added and the children are
                 // counted.
                 yield return new WaitForSeconds(0.01f);
                 // The button is named tw_jzgd, the name wodehuida_jzgd searches for when it loads
                 // more.
                 GameObject jzgd = (GameObject)Instantiate(Resources.Load("bb_wdtw_jzgd"));
                 jzgd.name = "tw_jzgd";
                 jzgd.transform.parent = GameObject.Find("UIGrid_all_bbquestion").transform;
                 GameObject zc_jzgd = GameObject.Find(jzgd.name);
                 int zishu = sp_list.transform.childCount;
                 // childCount includes the new button, so 15 rows give 16 children and y = -(16 -
                 // 2) * 200 - 150 = -2950.
                 int y = (-(zishu - 2) * 200) - 150;
                 zc_jzgd.transform.localScale = new Vector3(1f, 1f, 1f);
                 zc_jzgd.transform.localPosition = new Vector3(0f, y, 0f);
             }
             else
             {
                 // Zero items shows the no-information text in the hint label.
                 tishi.gameObject.SetActive(true);
                 tishi.text = "暂无信息"; 
             }
         }
        else
        {
            // A response without 200 is only logged and the hint stays hidden.
            Debug.Log("weizhicuowu");
        }
        }
         else
         {
         // Transport errors show the check-network message in the hint label.
         tishi.gameObject.SetActive(true);
         tishi.text = "网络不给力，请检查网络"; 
         }
}
}
