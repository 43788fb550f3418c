/*
 * Debug helper for the shop list. A click requests the first 15 shops of TypeId 1, ordered by 排名
 * descending across all regions, and writes selected fields of each shop to the Unity console;
 * nothing is shown in the UI.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class ndiapu_ceshi : MonoBehaviour {
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    /// <summary>
    /// NGUI sends OnClick to the object whose collider was clicked, so clicking this object starts
    /// the request.
    /// </summary>
    void OnClick() { StartCoroutine(jiazaimore()); }

    IEnumerator jiazaimore()
    {
        dizhi lujing = new dizhi();
        string jiekou = lujing.jiekou;
        


        WWWForm form = new WWWForm();
		form.AddField ("key", "YOUR_API_KEY");
        form.AddField("type", "MerList");
        form.AddField("Field", "排名");
        form.AddField("Province", "0");
        form.AddField("City", "0");
        form.AddField("County", "0");
        form.AddField("TypeId","1");
        form.AddField("Page", 1);
        form.AddField("PageSize", "15");
        form.AddField("OrderType", "Desc");

        WWW w1 = new WWW(jiekou, form);
        yield return w1;
        Debug.Log(w1.text);

        JsonData jd = JsonMapper.ToObject(w1.text);

        // The reply must be a JSON object whose MerList holds an array; each element is read by
        // its Chinese field names.
        JsonData jdItems = jd["MerList"];

        for (int i = 0; i < jdItems.Count; i++)
        {
            Debug.Log("用户名 = " + jdItems[i]["用户名"]);
            Debug.Log("县区 = " + jdItems[i]["县区"]);
            Debug.Log("商家简介 = " + jdItems[i]["商家简介"]);
            Debug.Log("评价 = " + jdItems[i]["评价"]);
            Debug.Log("店名 = " + jdItems[i]["店名"]);
            Debug.Log("起送价格 = " + jdItems[i]["起送价格"]);
            Debug.Log("预计时间 = " + jdItems[i]["预计时间"]);
            Debug.Log("月售 = " + jdItems[i]["月售"]);
            Debug.Log("活动 = " + jdItems[i]["活动"]);
        }
    }

    /// <summary>
    /// Requests 50 MerMsg entries for Uid admin, newest 发布时间 first, and only logs the raw reply
    /// text.
    /// </summary>
    IEnumerator jiazai_sp()
    {
        dizhi lujing = new dizhi();
        string jiekou = lujing.jiekou;



        WWWForm form = new WWWForm();
		form.AddField ("key","YOUR_API_KEY");
		form.AddField ("type", "MerMsg");
		form.AddField ("Uid", "admin");
		form.AddField ("Field", "发布时间");
		form.AddField ("OrderType", "Desc");
		form.AddField ("Page", 1);
		form.AddField ("PageSize", "50");

        WWW w1 = new WWW(jiekou, form);
        yield return w1;
        Debug.Log(w1.text);
    }
}
