/*
 * Shows the item lines of one wash order in UIGrid_xxmx. jz posts WashDetailList with diangdahao
 * as Gid, cleans HTML fragments out of the reply and parses MerList. It then creates one xyxx_ddmx
 * row per item, showing the name and a unit-price-times-quantity line. diangdahao must be set
 * before jz runs; dao_xxxiangqing sets it and then sends jz.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jzdd_mx : MonoBehaviour {
	public string dingdanid;
	/// <summary>
	/// Order number sent as Gid; written by dao_xxxiangqing just before jz.
	/// </summary>
	public string diangdahao;
	
	public UIGrid grid;
	public UIPanel xilaliebiao;
	public UILabel tishi;
	private int count = 1;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		
	}
	/// <summary>
	/// Runs as a coroutine when reached through SendMessage("jz"); it shows no loading indicator.
	/// </summary>
	IEnumerator jz()
	{
		tishi.gameObject.SetActive(false);
		// The panel's clip offset and position are reset to fixed values, paired so the detail
		// list starts unscrolled.
		xilaliebiao.clipOffset=new Vector2(0, -561);
		xilaliebiao.gameObject.transform.localPosition=new Vector3(0, 444f, 0);
		GameObject sp_list = GameObject.Find("UIGrid_xxmx");
		if (sp_list.transform.childCount > 0)
                {
                    // Destroy takes effect at the end of the frame, so the loop sees a fixed
                    // childCount and clears every old row.
                    for (int i = 0; i < sp_list.transform.childCount; i++)
                    {
                        GameObject go = sp_list.transform.GetChild(i).gameObject;
                        Destroy(go);
                    }
                }
		dizhi lujing = new dizhi();
            string jiekou = lujing.jiekou;
            WWWForm form = new WWWForm();
            form.AddField("Key", lujing.key_jiekou);
            form.AddField("Type", "WashDetailList");
            // The only identifying field sent; no user id is included.
            form.AddField("Gid", diangdahao );
            WWW wq = new WWW(jiekou, form);
                    // The reply is logged only when the request succeeded.
                    yield return wq;
                    if (wq.error == null)
                    {
                        Debug.Log(wq.text);
					string canshuo=wq.text;
					// Same cleanup as the list pages. &nbsp; is decoded before &amp;, so an
					// escaped "&amp;nbsp;" survives as the text "&nbsp;".
					canshuo=canshuo.Replace("<p>",string.Empty);
					canshuo=canshuo.Replace("<div>",string.Empty);
				    canshuo=canshuo.Replace("&nbsp;", " ");
					canshuo=canshuo.Replace("</p>",string.Empty);
					canshuo=canshuo.Replace("</div>",string.Empty);
				    canshuo=canshuo.Replace("<br/>","\r");
					canshuo=canshuo.Replace("&hellip;","…");
					canshuo=canshuo.Replace("&amp;","&");
					canshuo=canshuo.Replace("&mdash;","-");
					canshuo=canshuo.Replace("&ldquo;","“");
					canshuo=canshuo.Replace("&rdquo;","”");
					// Chinese punctuation becomes NGUI BBCode markup for styled rendering.
					canshuo=canshuo.Replace("。"," [b][sub]。[/sub][/b] ");
				    canshuo=canshuo.Replace("、"," [b][sub].[/sub][/b] ");
					canshuo=canshuo.Replace("&middot;"," [b][sup].[/sup][/b] ");
					canshuo=canshuo.Replace("&deg;"," [sup]。[/sup] ");
                      JsonData jd = JsonMapper.ToObject(canshuo);
                        JsonData jdItems = jd["MerList"];
                        if (jdItems.Count > 0)
                        {
                        // Rows are named item1, item2 and so on, and found again by those names to
                        // fill their labels.
                        count = 1;
                            for (int i = 0; i < jdItems.Count; i++)
                            {
                                GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("xyxx/xyxx_ddmx"));
                                o.name = "item" + count;
                                o.transform.parent =GameObject.Find("UIGrid_xxmx").transform;
                                GameObject item = GameObject.Find(o.name);
                                UILabel name = GameObject.Find(o.name + "/name").GetComponent<UILabel>();
                                name.text = (string)jdItems[i]["商品名称"];
							  UILabel price=GameObject.Find(o.name + "/price").GetComponent<UILabel>();
                                // 单价 "12" and 数量 "3" give "单价￥：12  x3"; both must be JSON strings
                                // for the casts.
                                price.text = "单价￥：" + (string)jdItems[i]["单价"]+"  x"+(string)jdItems[i]["数量"];
                                // The row stays off-screen until UIGrid repositions it.
                                item.transform.localPosition = new Vector3(1000f, 10000f, 0.0f);
                                item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                                count++;
                                grid.repositionNow = true;
                            }
                        }
					  else
					{
						
						tishi.gameObject.SetActive(true);
						// Successful reply with no line items.
						tishi.text="暂无未处理订单";
					}
					}
					else{
						
						tishi.gameObject.SetActive(true);
						// The request itself failed.
						tishi.text="网络错误";
					}
	}
}
