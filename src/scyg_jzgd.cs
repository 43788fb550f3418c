/*
 * Loads the next page of a user's ordered goods into UIGrid_scgoodspayd. jiazai_gd advances page,
 * posts ShopDetailList2 with the user, leixing as State and a page size of 15, and removes the old
 * goods_jzgd item. It then appends one sc_ygsp row per entry. A full page of 15 appends a fresh
 * load-more item below the rows, so each call continues from the state left by the previous one.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class scyg_jzgd : MonoBehaviour {
	/// <summary>
	/// page is the last page loaded. count is the next row number and is not reset here, so a new
	/// page continues the naming, e.g. count 16 gives item16 onward.
	/// </summary>
	public int page,count;
	public UIGrid grid;
	/// <summary>
	/// Sent as State; "1" also hides each row's qupingjia button.
	/// </summary>
	public string leixing;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator jiazai_gd()
	{
		Person_Msg aa=GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		GameObject sp_list=GameObject.Find("UIGrid_scgoodspayd");
		// Incremented before the request, so page 1 fetches page 2.
		page=page+1;
					dizhi url=new dizhi();
                    string jiekou = url.jiekou;
                    WWWForm form = new WWWForm();
                    form.AddField("Key", url.key_jiekou);
                    form.AddField("Type", "ShopDetailList2");
                    form.AddField("Uid", aa.username);
                    form.AddField("Field", "订单明细");
                    form.AddField("OrderType", "Desc");
					form.AddField("State",leixing);
                    form.AddField("Page", page); ;
                    // Matches the 15 used below to decide whether another page may exist.
                    form.AddField("PageSize", 15);
                    WWW wq = new WWW(jiekou, form);
                    yield return wq;
					// The old load-more item is removed whatever the reply, so at most one sits at
					// the end of the grid.
					GameObject haizi=GameObject.Find("goods_jzgd");
					if(haizi!=null)
					{Destroy(haizi);}
                    Debug.Log(wq.text);
                    if (wq.error == null)
                    {
                        // Only a reply containing "200" is parsed; anything else leaves the grid
                        // as it was.
                        if (wq.text.Contains("200"))
                        {
						   string canshuo=wq.text;
					canshuo=canshuo.Replace("<p>",string.Empty);
					canshuo=canshuo.Replace("<div>",string.Empty);
				    // Same entity cleanup as the other lists. &nbsp; is handled before &amp;.
				    canshuo=canshuo.Replace("&nbsp;", " ");
					canshuo=canshuo.Replace("</p>",string.Empty);
					canshuo=canshuo.Replace("</div>",string.Empty);
				    canshuo=canshuo.Replace("<br/>","\r");
					canshuo=canshuo.Replace("&hellip;","…");
					canshuo=canshuo.Replace("&amp;","&");
					canshuo=canshuo.Replace("&mdash;","-");
					canshuo=canshuo.Replace("&ldquo;","“");
					canshuo=canshuo.Replace("&rdquo;","”");
					canshuo=canshuo.Replace("。"," [b][sub]。[/sub][/b] ");
				    canshuo=canshuo.Replace("、"," [b][sub].[/sub][/b] ");
					canshuo=canshuo.Replace("&middot;"," [b][sup].[/sup][/b] ");
					canshuo=canshuo.Replace("&deg;"," [sup]。[/sup] ");
				    JsonData jd = JsonMapper.ToObject(canshuo);
                        JsonData jdItems = jd["MerMsg"];
                        // Batches of 1 to 15 items are drawn; a batch of exactly 15 also gets the
                        // "load more" item.
                        if (jdItems.Count <= 15&&jdItems.Count>0)
                        {
                            for (int i = 0; i < jdItems.Count; i++)
                            {
                                GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("scyg/sc_ygsp"));
                                // Named from the running count so names stay unique across pages.
                                o.name = "item" + count;
                                o.transform.parent = GameObject.Find("UIGrid_scgoodspayd").transform;
                                GameObject item = GameObject.Find(o.name);
                                UILabel name = GameObject.Find(o.name + "/name").GetComponent<UILabel>();
                                name.text=(string)jdItems[i]["商品名称"];
							  UILabel price=GameObject.Find(o.name + "/price").GetComponent<UILabel>();
							  // Uses ToString so a non-string value is still measured; a 签封号 under
							  // 3 characters shows the not-yet-sealed text.
							  if(jdItems[i]["签封号"].ToString().Length<3)
							  {price.text="配送中还未签封";}
							  else
							  {price.text = "签封号：" + (string)jdItems[i]["签封号"];}
							  if(leixing=="1")
							  {
								  GameObject qpj=GameObject.Find(o.name + "/qupingjia");
								 qpj.SetActive(false);
							  }
                                item.transform.localPosition = new Vector3(1000f, 10000f, 0.0f);
                                item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                                count++;
                                grid.repositionNow = true;
                            }
                        }
                        else if(jdItems.Count==0)
						{
							
						}
						// Exactly 15 entries means the page was full, so a load-more item is
						// added; fewer ends the paging.
						if(jdItems.Count==15)
						{
							// The Destroy of the old goods_jzgd has run by the time this resumes,
							// so childCount below no longer counts it.
							yield return new WaitForSeconds(0.01f);
							GameObject jzgd = (GameObject)GameObject.Instantiate(Resources.Load("scyg/jzgd"));
                                jzgd.name = "goods_jzgd";
                                jzgd.transform.parent = GameObject.Find("UIGrid_scgoodspayd").transform;
                                GameObject zc_jzgd = GameObject.Find(jzgd.name);
							// The new load-more item is already parented, so it is included in
							// childCount.
							int zishu=sp_list.transform.childCount;
                                // With 15 rows plus the item, childCount is 16 and y = -(14)*18.5
                                // - 130 = -389; with 30 rows, childCount is 31 and y = -666.5.
                                float y= -(zishu-2)*18.5f - 130;
                                zc_jzgd.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                                zc_jzgd.transform.localPosition = new Vector3(0f, y, 0f);
						}
                        }
					}
		
	}
}
