/*
 * Shows one question's details with its answers, and sends a new answer for it.
 * jiazai_questionxiangqing receives the question's fields from its caller and places the answer
 * area according to whether there is a picture. It then clears the answer grid and fills it from a
 * helpAnsList request for the question id. tijia_huifu posts the text from its input as an answer
 * to the id held on the jiazai_questionxiangqing object. After a good reply it calls
 * jiazaixiangqing again, so the reloaded list shows the new answer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
public class jiazai_questionxiangqing : MonoBehaviour//加载问题的详情
{
    /// <summary>
    /// Question fields set by the caller before jiazaixiangqing is sent. id selects the answers,
    /// and pic_name decides the picture layout.
    /// </summary>
    public string id;
    public string uid;
    public string time;
    public string pic_name;
    public string content;
    public string address;
    //答题详情控件
    public GameObject pic, youtu_pic, wutu_weizhi, hifuqinfqing;
    public UIGrid grid;
    /// <summary>
    /// Running number for answer item names, restarted at 1 on each reload.
    /// </summary>
    private int count = 0;
    public UIPanel xilaliebiao;
    //加载wen问题的详情图片
    IEnumerator jiazaitu(string pic_name_a)
    {
        dizhi url = new dizhi();
        WWW wr = new WWW(url.bpic_jiekou + pic_name_a);
        yield return wr;
        if (wr.error == null)
        {
            pic.GetComponent<UITexture>().mainTexture = wr.texture;
        }
    }
    //加载问题详细回复
    IEnumerator jiazaixiangqing()
    {
        // Offset and position move by the same 3.650024 in opposite directions, returning the
        // scroll view to its start on each reload.
        xilaliebiao.clipOffset = new Vector2(0, 3.650024f);
        xilaliebiao.gameObject.transform.localPosition = new Vector3(0, -3.650024f, 0);
        yield return new WaitForSeconds(0.1f);
        // With a picture the answer area goes 115 below youtu_pic; without one it goes 150 below
        // wutu_weizhi. For example, youtu_pic at y = -200 puts hifuqinfqing at y = -315.
        if (pic_name.Trim() != string.Empty)
        {
            pic.SetActive(true);
            hifuqinfqing.transform.localPosition = new Vector3(hifuqinfqing.transform.localPosition.x, youtu_pic.gameObject.transform.localPosition.y - 115, hifuqinfqing.transform.localPosition.z);
            // Turning it off and on runs OnDisable and OnEnable on its components after the move.
            hifuqinfqing.SetActive(false);
            hifuqinfqing.SetActive(true);
            // Started after the layout, so the area is already placed while the download is still
            // running.
            StartCoroutine(jiazaitu(pic_name));
        }
        else
        {
            pic.SetActive(false);
            hifuqinfqing.transform.localPosition = new Vector3(hifuqinfqing.transform.localPosition.x, wutu_weizhi.gameObject.transform.localPosition.y - 150, hifuqinfqing.transform.localPosition.z);
            hifuqinfqing.SetActive(false);
            hifuqinfqing.SetActive(true);
        }
        GameObject sp_list = GameObject.Find("UIGrid_questionxiangqing");
        if (sp_list.transform.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed and every
            // child is visited. The wait below lets them go before new items reuse the names item1
            // and up.
            for (int i = 0; i < sp_list.transform.childCount; i++)
            {
                GameObject go = sp_list.transform.GetChild(i).gameObject;
                GameObject.Destroy(go);
            }
        }
        yield return new WaitForSeconds(0.1f);
        dizhi url = new dizhi();
        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "helpAnsList");
        form.AddField("Tid", id);
        form.AddField("address", 0);
        form.AddField("Field", "回答ID");
        form.AddField("OrderType", "asc");
        form.AddField("page", 1);
        // One request for up to 200 answers in ascending 回答ID order; no paging is done here.
        form.AddField("PageSize", 200);
        WWW w1 = new WWW(url.jiekou, form);
        yield return w1;
        if (w1.error == null)
        {
            Debug.Log(w1.text);
            JsonData jd = LitJson.JsonMapper.ToObject(w1.text);
            JsonData jdresule = jd["result"];
            // The result field is parsed first and then checked for containing 200.
            if (jdresule.ToString().Contains("200"))
            {
                JsonData jdItems = jd["MerMsg"];
                count = 1;

                // With no answers, a single heixian item is added as item1 and count becomes 2;
                // the loop below then runs zero times.
                if (jdItems.Count == 0)
                {
                    GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("heixian"));
                    o.name = "item" + count;
                    o.transform.parent = GameObject.Find("UIGrid_questionxiangqing").transform;
                    GameObject item = GameObject.Find(o.name);


                    item.transform.localPosition = new Vector3(1000, 10000, 0);
                    item.transform.localScale = new Vector3(1, 1, 1);
                    count++;
                    grid.repositionNow = true;

                }
                for (int i = 0; i < jdItems.Count; i++)
                {
                    // Answer items use the bb_wdtw_item_budianji prefab. Their count label is
                    // emptied, and only the picture name is passed to budianjia.
                    GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("bb_wdtw_item_budianji"));
                    o.name = "item" + count;
                    o.transform.parent = GameObject.Find("UIGrid_questionxiangqing").transform;
                    GameObject item = GameObject.Find(o.name);

                    UILabel neirong = (UILabel)GameObject.Find(o.name + "/content").GetComponent<UILabel>();
                    neirong.text = (string)jdItems[i]["回答内容"];
                    UILabel dizhi = (UILabel)GameObject.Find(o.name + "/address").GetComponent<UILabel>();
                    dizhi.text = (string)jdItems[i]["回答地址"];
                    UILabel time = (UILabel)GameObject.Find(o.name + "/time").GetComponent<UILabel>();
                    time.text = (string)jdItems[i]["回答时间"];
                    UILabel tiwenren = (UILabel)GameObject.Find(o.name + "/uid").GetComponent<UILabel>();
                    tiwenren.text = (string)jdItems[i]["回答人"];
                    UILabel cishu = (UILabel)GameObject.Find(o.name + "/count").GetComponent<UILabel>();
                    cishu.text = string.Empty;
                    budianjia xinxi_item = (budianjia)GameObject.Find(o.name).GetComponent<budianjia>();
                    xinxi_item.pic_name = (string)jdItems[i]["图片"];
                    string tu_pic = (string)jdItems[i]["图片"];
                    //判断是否有图片，没有就将图片设为不不可见
                    UITexture texure = (UITexture)GameObject.Find(o.name + "/Texture").GetComponent<UITexture>();
                    // An image name of only spaces hides the texture; otherwise the item is asked
                    // to run jiazai_pic.
                    if (tu_pic.Trim() == string.Empty)
                    {
                        texure.gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find(o.name).SendMessage("jiazai_pic");
                    }
                    // Parked far away with scale reset, since setting transform.parent keeps the
                    // world transform; the grid lays it out after repositionNow.
                    item.transform.localPosition = new Vector3(1000, 10000, 0);

                    item.transform.localScale = new Vector3(1, 1, 1);
                    count++;
                    grid.repositionNow = true;

                }
            }
            else
            {
                Debug.Log("weizhicuowu");
            }
        }
        else
        {
            Debug.Log("wangluocuo");
        }
    }
}
public class tijia_huifu : MonoBehaviour//添加回复
{
    public UIInput neirong;
    public UILabel aasfasfasf;
    string username, id, address, content;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Runs as a coroutine. Without a login it only logs haimeiyoudenglu and sends nothing.
    /// </summary>
    IEnumerator OnClick()
    {
        Person_Msg gerenxinxi = (Person_Msg)GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        if (gerenxinxi.shifoudenglu == true)
        {
            username = gerenxinxi.username;
            jiazai_questionxiangqing wentixiangqing = (jiazai_questionxiangqing)GameObject.Find("jiazai_questionxiangqing").GetComponent<jiazai_questionxiangqing>();
            // The question id comes from the jiazai_questionxiangqing object, so the answer goes
            // to the question last loaded there.
            id = wentixiangqing.id;
            diqu_xinxi diquxinxi = (diqu_xinxi)GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();


            // sheng, shi and xian joined by commas, with no trailing comma.
            address = diquxinxi.sheng + "," + diquxinxi.shi + "," + diquxinxi.xian;
            content = neirong.value;
            // Every ASCII double quote in the text becomes “ before sending.
            content = content.Replace("\"", "“");
            dizhi url = new dizhi();
            WWWForm form = new WWWForm();
            form.AddField("Key", url.key_jiekou);
            form.AddField("Type", "addAns");
            form.AddField("Tid", id);
            form.AddField("Uid", username);
            form.AddField("content", content);
            form.AddField("address", address);
            WWW wq = new WWW(url.jiekou, form);
            yield return wq;
            Debug.Log(wq.text);
            if (wq.error == null)
            {
                Debug.Log(wq.text);
                // Only a parsed result exactly equal to 200 counts. Then the input and the
                // aasfasfasf label are cleared, and the answer list is reloaded, which clears the
                // grid and fetches again.
                if (JsonMapper.ToObject(wq.text)["result"].ToString() == "200")
                {
                    neirong.value = string.Empty;
                    aasfasfasf.text = string.Empty;
                    Debug.Log("chenggong");
                    GameObject.Find("jiazai_questionxiangqing").SendMessage("jiazaixiangqing");
                }
                else
                {
                    Debug.Log("youcuo");
                }
            }
            else
            {
                Debug.Log("wangluocuowu");
            }
        }
        else
        {
            Debug.Log("haimeiyoudenglu");
        }
    }
}
