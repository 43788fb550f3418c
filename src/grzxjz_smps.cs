/*
 * Loads the signed-in user's smpslist records from the server and rebuilds the UIGrid_smps list
 * with one smps_dd prefab per record. The jz coroutine shows the shuanxi indicator and clears the
 * old rows. It then posts a form carrying the Person_Msg username, rewrites HTML fragments in the
 * reply, parses MerList and fills each row's labels. The tishi label shows an empty-list or
 * network-error message in place of rows.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class grzxjz_smps : MonoBehaviour {
	public UIGrid grid;
	public UIPanel xilaliebiao;
	public UILabel tishi;
	public GameObject shuanxi;
	private int count = 1;
	
	void Start () {
	
	}
	/// <summary>
	/// Runs as a coroutine when reached through SendMessage("jz"), as djjz_smps does.
	/// </summary>
	IEnumerator jz()
	{
		shuanxi.SetActive(true);
		tishi.gameObject.SetActive(false);
		// Puts the scroll panel's clip offset and position back to fixed values so a rebuilt list
		// does not keep the previous scroll.
		xilaliebiao.clipOffset=new Vector2(0, -642.7f);
		xilaliebiao.gameObject.transform.localPosition=new Vector3(0, 525.7f, 0);
		GameObject sp_list = GameObject.Find("UIGrid_smps");
		if (sp_list.transform.childCount > 0)
                {
                    // Destroy is deferred to the end of the frame, so childCount stays the same
                    // through this loop and every old row is removed.
                    for (int i = 0; i < sp_list.transform.childCount; i++)
                    {
                        GameObject go = sp_list.transform.GetChild(i).gameObject;
                        Destroy(go);
                    }
                }
		// Person_Msg on panduandenglu holds the session; its username is sent as Uid.
		Person_Msg r_xinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
            dizhi lujing = new dizhi();
            string jiekou = lujing.jiekou;
            WWWForm form = new WWWForm();
            form.AddField("Key", lujing.key_jiekou);
            form.AddField("Type", "smpslist");
			Debug.Log(r_xinxi.username);
            form.AddField("Uid", r_xinxi.username );
            form.AddField("Field", "配送ID");
            form.AddField("OrderType", "Desc");
            // Always page 1 with a page size of 300, so at most the first 300 records are
            // requested.
            form.AddField("Page", 1); ;
            form.AddField("PageSize", "300");
            WWW wq = new WWW(jiekou, form);
                    // Suspends until the POST completes; the indicator is hidden next whether or
                    // not the request failed.
                    yield return wq;
					shuanxi.SetActive(false);
                    Debug.Log(wq.text);
                    if (wq.error == null)
                    {
					string canshuo=wq.text;
					// Strips tags and decodes a few entities before parsing. &nbsp; is handled
					// before &amp;, so "&amp;nbsp;" ends as the literal text "&nbsp;", not a
					// space.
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
					// Full stops and enumeration commas become NGUI BBCode so labels render them
					// styled; these substitutions apply to every string in the reply.
					canshuo=canshuo.Replace("。"," [b][sub]。[/sub][/b] ");
				    canshuo=canshuo.Replace("、"," [b][sub].[/sub][/b] ");
					canshuo=canshuo.Replace("&middot;"," [b][sup].[/sup][/b] ");
					canshuo=canshuo.Replace("&deg;"," [sup]。[/sup] ");
                      JsonData jd = JsonMapper.ToObject(canshuo);
                        // MerList holds the records; a Count of 0 falls to the empty-list message.
                        JsonData jdItems = jd["MerList"];
                        if (jdItems.Count > 0)
                        {
                        // count names the rows item1, item2 and so on; GameObject.Find uses these
                        // names to reach each new row and its child labels.
                        count = 1;
                            for (int i = 0; i < jdItems.Count; i++)
                            {
                                GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("smps/smps_dd"));
                                o.name = "item" + count;
                                o.transform.parent =GameObject.Find("UIGrid_smps").transform;
                                GameObject item = GameObject.Find(o.name);
                                UILabel name = GameObject.Find(o.name + "/content").GetComponent<UILabel>();
							   // 内容, 状态 and 总价 must be JSON strings for the (string) casts to
							   // succeed.
							   name.text="用户需求："+ (string)jdItems[i]["内容"];
								UILabel zhuangtai=GameObject.Find(o.name + "/zhuangtai").GetComponent<UILabel>();
								zhuangtai.text=(string)jdItems[i]["状态"];
							  UILabel zongjia=GameObject.Find(o.name + "/zongjia").GetComponent<UILabel>();
							   zongjia.text="总价￥：" + (string)jdItems[i]["总价"];
                                // The row is parked far off-screen until repositionNow makes
                                // UIGrid lay out its children on its next update.
                                item.transform.localPosition = new Vector3(1000f, 10000f, 0.0f);
                                item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                                count++;
                                grid.repositionNow = true;
                            }
                        }
					  else
					{
						
						// Reached when the request succeeded but MerList is empty.
						tishi.gameObject.SetActive(true);
						tishi.text="暂无信息";
					}
					}
					else{
						
						// Reached only when the request itself reported an error.
						tishi.gameObject.SetActive(true);
						tishi.text="网络错误";
					}
	}
}
