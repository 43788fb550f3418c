/*
 * Loads the signed-in user's WashOrderList orders and rebuilds the UIGrid_xyx list with one
 * xyxx_dingdan row per order. jz shows the zhengzaijiazai indicator, clears old rows, posts a form
 * with the Person_Msg username, cleans HTML fragments out of the reply and parses its MerMsg
 * array. Each row gets its labels filled and its xixx_gritem given the order number and id.
 * Clicking that row leads on through dao_xxxiangqing to the jzdd_mx detail page. tishi replaces
 * the rows with an empty-list or network-error message.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jz_xyxdd : MonoBehaviour {
	public UIGrid grid;
	public UIPanel xilaliebiao;
	public UILabel tishi;
	public GameObject zhengzaijiazai;
	private int count = 1;
	
	void Start () {
	
	}
	
	void Update () {

		
	}
	/// <summary>
	/// Runs as a coroutine when invoked through SendMessage("jz").
	/// </summary>
	IEnumerator jz()
	{
		zhengzaijiazai.SetActive(true);
		tishi.gameObject.SetActive(false);
		// Resets the panel's clip offset and position to fixed values so the new list starts
		// unscrolled.
		xilaliebiao.clipOffset=new Vector2(0, -642.7f);
		xilaliebiao.gameObject.transform.localPosition=new Vector3(0, 525.7f, 0);
		 GameObject sp_list = GameObject.Find("UIGrid_xyx");
		if (sp_list.transform.childCount > 0)
                {
                    // Old rows are only marked for destruction, so childCount is stable during the
                    // loop and all of them go at the end of the frame.
                    for (int i = 0; i < sp_list.transform.childCount; i++)
                    {
                        GameObject go = sp_list.transform.GetChild(i).gameObject;
                        Destroy(go);
                    }
                }
		Person_Msg r_xinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
            dizhi lujing = new dizhi();
            string jiekou = lujing.jiekou;
            WWWForm form = new WWWForm();
            form.AddField("Key", lujing.key_jiekou);
            form.AddField("Type", "WashOrderList");
            // The Person_Msg username identifies whose orders are listed.
            form.AddField("Uid", r_xinxi.username );
            form.AddField("Field", "洗衣订单ID");
            form.AddField("OrderType", "Desc");
            form.AddField("Page", 1); ;
            // A single request for page 1 of up to 300 orders.
            form.AddField("PageSize", "300");
            WWW wq = new WWW(jiekou, form);
                    // The loading indicator is turned off as soon as the request returns, success
                    // or not.
                    yield return wq;
					zhengzaijiazai.SetActive(false);
                    Debug.Log(wq.text);
                    if (wq.error == null)
                    {
					string canshuo=wq.text;
					// Tags are removed and entities decoded in this fixed order. &nbsp; is
					// replaced before &amp;, so "&amp;nbsp;" becomes the text "&nbsp;".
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
					// Chinese punctuation is wrapped in NGUI BBCode for styled display in the
					// labels.
					canshuo=canshuo.Replace("。"," [b][sub]。[/sub][/b] ");
				    canshuo=canshuo.Replace("、"," [b][sub].[/sub][/b] ");
					canshuo=canshuo.Replace("&middot;"," [b][sup].[/sup][/b] ");
					canshuo=canshuo.Replace("&deg;"," [sup]。[/sup] ");
                      JsonData jd = JsonMapper.ToObject(canshuo);
                        // The orders sit under MerMsg here; zero entries shows the no-information
                        // text.
                        JsonData jdItems = jd["MerMsg"];
                        if (jdItems.Count > 0)
                        {
                        // Rows are named item1, item2 and so on, and those names are how the new
                        // row and its labels are found.
                        count = 1;
                            for (int i = 0; i < jdItems.Count; i++)
                            {
                                GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("xyxx/xyxx_dingdan"));
                                o.name = "item" + count;
                                o.transform.parent =GameObject.Find("UIGrid_xyx").transform;
                                GameObject item = GameObject.Find(o.name);
                                UILabel name = GameObject.Find(o.name + "/name").GetComponent<UILabel>();
							   // 签封号, 状态, 商品数量 and 总额 are cast to string, so the server must send
							   // them as JSON strings.
							   name.text="签封号：" + (string)jdItems[i]["签封号"];
								UILabel zhuangtai=GameObject.Find(o.name + "/zhuangtai").GetComponent<UILabel>();
								zhuangtai.text=(string)jdItems[i]["状态"];
							  UILabel sl=GameObject.Find(o.name + "/count").GetComponent<UILabel>();
							   sl.text="商品总数:"+(string)jdItems[i]["商品数量"];
							  UILabel zongjia=GameObject.Find(o.name + "/zongjia").GetComponent<UILabel>();
							   zongjia.text="总价￥：" + (string)jdItems[i]["总额"];
							   // The order number and order id are stored on the row so its click
							   // can open this order's details.
							   xixx_gritem aa=GameObject.Find(o.name).GetComponent<xixx_gritem>();
                                // 订单号 becomes ddh. xixx_gritem passes it as dingdanhao, and
                                // jzdd_mx sends it as Gid.
                                aa.ddh =(string)jdItems[i]["订单号"];
								aa.diangdanId=(string)jdItems[i]["洗衣订单ID"];
                                // Off-screen until the grid repositions it on its next update.
                                item.transform.localPosition = new Vector3(1000f, 10000f, 0.0f);
                                item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                                count++;
                                grid.repositionNow = true;
                            }
                        }
					  else
					{
						
						// Successful reply with no orders.
						tishi.gameObject.SetActive(true);
						tishi.text="暂无信息";
					}
					}
					else{
						
						// The request reported an error.
						tishi.gameObject.SetActive(true);
						tishi.text="网络错误";
					}
	}
}
