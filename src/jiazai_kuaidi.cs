/*
 * Loads the signed-in user's parcel list from the server into an NGUI grid. jiazai checks the
 * login flag on Person_Msg, clears old rows under UIGrid_kd and posts an expresslist request
 * filtered by leixing. It cleans the reply, parses it with LitJson and builds one prefab row per
 * MerList entry. tishi reports an empty list, a network error or a missing login.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;
public class jiazai_kuaidi : MonoBehaviour
{
    /// <summary>
    /// Filter value posted as the Static field; diji_wojichude sets "0" here.
    /// </summary>
    public string leixing;
    public UIPanel xilaliebiao;
    public UIGrid grid;
    public UILabel tishi;
    public GameObject shuaxin;
    public GameObject jiazai_tishi;
    /// <summary>
    /// Running row number used to name rows item1, item2 and so on; it is reset to 1 before each
    /// rebuild.
    /// </summary>
    public int count;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
    IEnumerator jiazai()
    {
        
        Person_Msg yhxx_yhxx = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        if (yhxx_yhxx.shifoudenglu)
        {
            tishi.gameObject.SetActive(false);
            jiazai_tishi.SetActive(true);
            // Offset and position are set as a matched pair, +3 and -3, so the panel scrolls back
            // to its start.
            xilaliebiao.clipOffset = new Vector2(0, 3);
            xilaliebiao.gameObject.transform.localPosition = new Vector3(0, -3, 0);
            GameObject sp_list = GameObject.Find("UIGrid_kd");
            if (sp_list.transform.childCount > 0)
            {
                // Destroy takes effect at the end of the frame, so childCount does not shrink
                // inside the loop and every index stays valid.
                for (int i = 0; i < sp_list.transform.childCount; i++)
                {
                    GameObject item = sp_list.transform.GetChild(i).gameObject;

                    Destroy(item);
                }
            }
            dizhi url = new dizhi();
            WWWForm form = new WWWForm();
            form.AddField("Type", "expresslist");
            form.AddField("Key", url.key_jiekou);

            Person_Msg yhxx_yhxx_yhx = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
            string username = yhxx_yhxx_yhx.username;

            form.AddField("Uid", username);
            form.AddField("Static", leixing);
            form.AddField("Field", "时间");
            form.AddField("OrderType", "Desc");
            // Only page 1 with PageSize 100 is requested in descending order, so at most 100 rows
            // appear.
            form.AddField("Page", "1");
            form.AddField("PageSize", "100");

            WWW wq = new WWW(url.jiekou, form);
            yield return wq;
            jiazai_tishi.SetActive(false);
            if (wq.error == null)
            {
                // Success means the reply contains "200" anywhere; a reply without it shows no
                // rows and no hint.
                if (wq.text.Contains("200"))
                {
                    string canshuo = wq.text;
                    Debug.Log(wq.text);
                    // HTML tags and entities in the server text are removed or turned into plain
                    // characters before JSON parsing.
                    canshuo = canshuo.Replace("<p>", string.Empty);
                    canshuo = canshuo.Replace("<div>", string.Empty);
                    canshuo = canshuo.Replace("&nbsp;", " ");
                    canshuo = canshuo.Replace("</p>", string.Empty);
                    canshuo = canshuo.Replace("</div>", string.Empty);
                    canshuo = canshuo.Replace("<br />", "\r");
                    canshuo = canshuo.Replace("&hellip;", "…");
                    canshuo = canshuo.Replace("&amp;", "&");
                    canshuo = canshuo.Replace("&mdash;", "-");
                    canshuo = canshuo.Replace("&ldquo;", "“");
                    canshuo = canshuo.Replace("&rdquo;", "”");
                    //替换字符
                    canshuo = canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
                    canshuo = canshuo.Replace("、", " [b][sub].[/sub][/b] ");
                    canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
                    canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");
                    JsonData jd = JsonMapper.ToObject(canshuo);
                    JsonData jdItems = jd["MerList"];

                    if (jdItems.Count > 0)
                    {
                        count = 1;
                        for (int i = 0; i < jdItems.Count; i++)
                        {

                            GameObject o = (GameObject)Instantiate(Resources.Load("kuaidi/kuaidi"));
                            o.name = "item" + count;
                            // Setting transform.parent keeps the world transform, so the scale is
                            // reset to 1 below. The unique name lets each row's labels be found by
                            // path.
                            o.transform.parent = GameObject.Find("UIGrid_kd").transform;

                            GameObject item = GameObject.Find(o.name);

                            UILabel dingdanhao = GameObject.Find(o.name + "/didanhao").GetComponent<UILabel>();
                            dingdanhao.text = "签封号：" + (string)jdItems[i]["签封号"];

                            UILabel zhuangtai = GameObject.Find(o.name + "/zt").GetComponent<UILabel>();
                            zhuangtai.text = (string)jdItems[i]["快递状态"];
                            // Rows whose status contains this text are coloured red.
                            if (zhuangtai.text.Contains("未领件") )
                            {
                                zhuangtai.color = Color.red;
                            }

                            UILabel xinxi = GameObject.Find(o.name + "/xinxi").GetComponent<UILabel>();
                            xinxi.text = (string)jdItems[i]["收件地市"] + "/" + (string)jdItems[i]["收件县区"] + "/" + (string)jdItems[i]["收件地址"];


                            // Rows are parked far away until the grid lays them out on the next
                            // repositionNow pass.
                            item.transform.localPosition = new Vector3(1000, 10000, 0);
                            item.transform.localScale = new Vector3(1, 1, 1);
                            count++;
                            grid.repositionNow = true;
                        }
                    }
                    else
                    {
                        tishi.gameObject.SetActive(true);
                        tishi.text = "暂无信息";
                    }
                }
            }
            else
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "请检查网络";
            }
            
        }
        else
        {
            // Signed-out users get an emptied list and a login hint.
            GameObject sp_list = GameObject.Find("UIGrid_kd");
            if (sp_list.transform.childCount > 0)
            {
                for (int i = 0; i < sp_list.transform.childCount; i++)
                {
                    GameObject item = sp_list.transform.GetChild(i).gameObject;

                    Destroy(item);
                }
            }
            tishi.gameObject.SetActive(true);
            tishi.text = "请先注册或登录";
        }
    }



    
}
