/*
 * Loads the search-result job list. On tap it cancels any earlier run, clears
 * "zpsearch_UIGrid_list", and posts a page-1 request of type "EmployMsg2" for the category in
 * fenlei, using province and city from diqu_xinxi with County fixed at 0. The reply is stripped of
 * HTML markup and parsed with LitJson, and each "MerMsg" entry becomes a "zp_item" card whose
 * zp_item_onclick holds the full record. With 15 or more entries a "zp_jzgd" loader is appended
 * and the scene's zp_jzgd component is set to continue at page 2. Empty or failed replies show a
 * message in tishi.
 */
using System;
using UnityEngine;
using System.Collections;
using LitJson;
using System.Text.RegularExpressions;

public class zp_search_jz : MonoBehaviour {

	/// <summary>
	/// Sent as "Class" and copied into zp_jzgd, so later pages stay in this category.
	/// </summary>
	public string fenlei;
	
	public UIGrid grid;
	public UIPanel xilaliebiao;
	/// <summary>
	/// Visible only while the request is in flight, and hidden again on every outcome.
	/// </summary>
	public GameObject shuaxin;
	
	public UILabel tishi;
	
	/// <summary>
	/// Card name suffix, reset to 1 per batch. Child labels are found by paths such as
	/// "item3/title", so names must match this counter.
	/// </summary>
	private int count = 1;
	private string Province="0";
	private string City="0";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnClick(){
		// A new tap drops a search still under way, so only one batch of cards is added.
		StopAllCoroutines();
		StartCoroutine(zp_jz());
	}
	
	IEnumerator zp_jz(){
		tishi.gameObject.SetActive(false);
		shuaxin.SetActive(true);
		
		diqu_xinxi zhengtixinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
		// Province and City are overwritten here on every run, before the form reads them.
		Province = zhengtixinxi.sheng;
		City = zhengtixinxi.shi;
		
		zp_jzgd cdcs= GameObject.Find("zp_jzgd").GetComponent<zp_jzgd>();
		// The loader continues from page 2 because this request asks for page 1. 16 is one past
		// item15, the last name a full page gives.
		cdcs.page = 2;
		cdcs.count = 16;
		cdcs.fenlei = fenlei;
		
		// Puts the scroll panel back at its zero position, with clipOffset and local position
		// reset together.
		xilaliebiao.clipOffset = new Vector2 (0, 0);
		xilaliebiao.gameObject.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject sp_list=GameObject.Find("zpsearch_UIGrid_list");
		if(sp_list.transform.childCount>0){
			// Destroy only takes effect at the end of the frame, so childCount does not shrink
			// while this loop walks the children.
			for(int i = 0;i < sp_list.transform.childCount;i++){				
				GameObject go=  sp_list.transform.GetChild(i).gameObject;
				Destroy(go);	
			}				
		}					
		
		dizhi url = new dizhi();
		WWWForm form = new WWWForm();
		form.AddField("Key", url.key_jiekou);
		form.AddField("Type", "EmployMsg2");
		form.AddField("Field", "招聘ID");
		form.AddField("OrderType", "Desc");
		form.AddField("Class", fenlei);
		form.AddField("Province", Province);
		form.AddField("City", City);
		// County is sent as 0 here, while Province and City come from diqu_xinxi.
		form.AddField("County", 0);
		form.AddField("Page", 1);
		form.AddField("PageSize", 15);
		
		// With a form attached this is a POST, and yield waits until it completes or errors.
		WWW wq = new WWW(url.jiekou, form);
		yield return wq;
		shuaxin.SetActive(false);
		if (wq.error == null) {						
			Debug.Log(wq.text);
			// Any occurrence of "200" in the body counts as success.
			if(wq.text.Contains("200")){
				string canshuo= wq.text;
				// Removes tags and entities the service leaves in text before parsing. &amp; is
				// decoded after the others, so "&amp;nbsp;" becomes "&nbsp;", not a space.
				canshuo=canshuo.Replace("<p>", string.Empty);
				canshuo=canshuo.Replace("<div>", string.Empty);
				canshuo=canshuo.Replace("&nbsp;", " ");
				canshuo=canshuo.Replace("</p>", string.Empty);
				canshuo=canshuo.Replace("</div>", string.Empty);
				canshuo=canshuo.Replace("<br />", "\r");
				canshuo=canshuo.Replace("&hellip;", "…");
				canshuo=canshuo.Replace("&amp;", "&");
				canshuo=canshuo.Replace("&mdash;", "-");
				canshuo=canshuo.Replace("&ldquo;", "“");
				canshuo=canshuo.Replace("&rdquo;", "”");
				// Punctuation is wrapped in NGUI bbcode for UILabel. No key read below contains
				// these characters, so lookups still work.
				canshuo=canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
				canshuo=canshuo.Replace("、", " [b][sub].[/sub][/b] ");
				canshuo=canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
				canshuo=canshuo.Replace("&deg;", " [sup]。[/sup] ");
				
				JsonData jd = JsonMapper.ToObject(canshuo);
				JsonData jdItems = jd["MerMsg"];
				
				// 1 to 14 entries builds cards only. 15 or more also adds the loader, and 0 shows
				// the empty message.
				if(jdItems.Count<15 && jdItems.Count>0){
					count=1;
					yield return new WaitForSeconds(0.01f);
					for(int i = 0; i < jdItems.Count; i++)
					{				
						GameObject o = Instantiate(Resources.Load("zp_item")) as GameObject;
						o.name = "item"+ count;
						// transform.parent keeps world scale, so localScale is set back to 1 later
						// in the loop.
						o.transform.parent = GameObject.Find ("zpsearch_UIGrid_list").transform;
						// Looked up again by its new name, so it resolves to this card only while
						// the name is unique.
						GameObject item=GameObject.Find(o.name);

						UILabel name=GameObject.Find(o.name+"/title").GetComponent<UILabel>();
						name.text=(string)jdItems [i] ["职位名称"];
						
						UILabel dianming=GameObject.Find(o.name+"/gs_name").GetComponent<UILabel>();
						dianming.text=(string)jdItems [i] ["县区"]+"   "+(string)jdItems [i] ["店名"];
						
						UILabel time=GameObject.Find(o.name+"/time").GetComponent<UILabel>();
						// "Y/M/D h:m:s" becomes "Y/M/D" after the space split, then "M-D" from
						// parts 1 and 2 after the "/" split.
						string[] content = Regex.Split(((string)jdItems [i] ["发布时间"]), " ", RegexOptions.IgnoreCase);
						string[] time1 = Regex.Split(content[0], "/", RegexOptions.IgnoreCase);
						time.text=time1[1]+"-"+time1[2];
						
						UILabel daiyu=GameObject.Find(o.name+"/xinzi").GetComponent<UILabel>();
						daiyu.text=(string)jdItems [i] ["薪资待遇"];

						GameObject yanzheng =GameObject.Find(o.name+"/yanzheng");
						// Badge shown only when trimmed 商家状态 equals "通过", and hidden otherwise.
						if(((string)jdItems [i] ["商家状态"].ToString().Trim()=="通过")){
							yanzheng.SetActive(true);
						}else{
							yanzheng.SetActive(false);
						}

						// The full record is stored on the card for zp_item_onclick to pass on
						// when tapped.
						zp_item_onclick canshu = GameObject.Find(o.name).GetComponent<zp_item_onclick>();
						canshu.gongsi_name=(string)jdItems [i] ["店名"];
						canshu.zhiweiname =(string)jdItems [i] ["职位名称"];
						canshu.fulidaiyu=(string)jdItems [i] ["福利待遇"];
						// For 招聘人数 "3", 学历 "X", 工作经验 "Y" this gives "招3人/X/经验Y".
						canshu.tiaojian="招"+(string)jdItems [i] ["招聘人数"]+"人/"+(string)jdItems [i] ["学历"]+"/经验"+(string)jdItems [i] ["工作经验"];
						canshu.dizhi=(string)jdItems [i] ["工作地点"];
						canshu.zhiweimiaoshu=(string)jdItems [i] ["职位描述"];
						canshu.gongsijieshao=(string)jdItems [i] ["公司介绍"];
						canshu.hangye=(string)jdItems [i] ["所属行业"];
						canshu.xinzi=(string)jdItems [i] ["薪资待遇"];
						canshu.guimo=(string)jdItems [i] ["公司规模"];
						canshu.tel=(string)jdItems [i] ["联系电话"];
						canshu.lianxiren=(string)jdItems [i] ["联系人"];
						canshu.gongsixingzhi=(string)jdItems [i] ["公司性质"];
						canshu.zp_id=(string)jdItems [i] ["招聘ID"];
						
						// A placeholder position that UIGrid replaces when it lays the cards out.
						item.transform.localPosition = new Vector3(1000, 10000, 0);
						item.transform.localScale = new Vector3(1f, 1f, 1f);
						count ++;
						// Repeated within one frame, the flag still leads to one layout pass in
						// the grid's update.
						grid.repositionNow = true;	
					}						
				}else if(jdItems.Count>=15){
					count=1;
					yield return new WaitForSeconds(0.01f);
					for(int i = 0; i < jdItems.Count; i++){										
						GameObject o = Instantiate(Resources.Load("zp_item")) as GameObject;
						o.name = "item"+ count;
						o.transform.parent = GameObject.Find ("zpsearch_UIGrid_list").transform;
						GameObject item=GameObject.Find(o.name);

						UILabel name=GameObject.Find(o.name+"/title").GetComponent<UILabel>();
						name.text=(string)jdItems [i] ["职位名称"];
						
						UILabel dianming=GameObject.Find(o.name+"/gs_name").GetComponent<UILabel>();
						dianming.text=(string)jdItems [i] ["县区"]+"   "+(string)jdItems [i] ["店名"];
						
						UILabel time=GameObject.Find(o.name+"/time").GetComponent<UILabel>();
						string[] content = Regex.Split(((string)jdItems [i] ["发布时间"]), " ", RegexOptions.IgnoreCase);
						string[] time1 = Regex.Split(content[0], "/", RegexOptions.IgnoreCase);
						time.text=time1[1]+"-"+time1[2];
						
						UILabel daiyu=GameObject.Find(o.name+"/xinzi").GetComponent<UILabel>();
						daiyu.text=(string)jdItems [i] ["薪资待遇"];

						GameObject yanzheng =GameObject.Find(o.name+"/yanzheng");
						if(((string)jdItems [i] ["商家状态"].ToString().Trim()=="通过")){
							yanzheng.SetActive(true);
						}else{
							yanzheng.SetActive(false);
						}


						zp_item_onclick canshu = GameObject.Find(o.name).GetComponent<zp_item_onclick>();
						canshu.gongsi_name=(string)jdItems [i] ["店名"];
						canshu.zhiweiname =(string)jdItems [i] ["职位名称"];
						canshu.fulidaiyu=(string)jdItems [i] ["福利待遇"];
						canshu.tiaojian="招"+(string)jdItems [i] ["招聘人数"]+"人/"+(string)jdItems [i] ["学历"]+"/经验"+(string)jdItems [i] ["工作经验"];
						canshu.dizhi=(string)jdItems [i] ["工作地点"];
						canshu.zhiweimiaoshu=(string)jdItems [i] ["职位描述"];
						canshu.gongsijieshao=(string)jdItems [i] ["公司介绍"];
						canshu.hangye=(string)jdItems [i] ["所属行业"];
						canshu.xinzi=(string)jdItems [i] ["薪资待遇"];
						canshu.guimo=(string)jdItems [i] ["公司规模"];
						canshu.tel=(string)jdItems [i] ["联系电话"];
						canshu.lianxiren=(string)jdItems [i] ["联系人"];
						canshu.gongsixingzhi=(string)jdItems [i] ["公司性质"];
						canshu.zp_id=(string)jdItems [i] ["招聘ID"];
						
						item.transform.localPosition = new Vector3(1000, 10000, 0);
						item.transform.localScale = new Vector3(1f, 1f, 1f);
						count ++;
						grid.repositionNow = true;	
					}
					yield return new WaitForSeconds(0.01f);
					GameObject jzgd=Instantiate(Resources.Load("zp_jzgd")) as GameObject;
					jzgd.name="zp_djjzgd";
					jzgd.transform.parent=GameObject.Find ("zpsearch_UIGrid_list").transform;
					GameObject zp_jzgd=GameObject.Find(jzgd.name);
					// Counts the cards plus the loader. For 15 cards, zishu is 16, so y =
					// -(14)*165-131 = -2441.
					int zishu=sp_list.transform.childCount;
					int y=-(zishu-2)*165-131;
					zp_jzgd.transform.localScale=new Vector3(1,1,1);
					zp_jzgd.transform.localPosition=new Vector3(0,y,0);					
				}
				else{
					tishi.gameObject.SetActive(true);
					// Shown only for an empty "MerMsg" array.
					tishi.text="暂无信息";				
				}	
			}else{				
				tishi.gameObject.SetActive(true);
				// Used both for a body without "200" and for a transport error.
				tishi.text="网络不给力，请检查网络";				
			}		
		}else{
			tishi.gameObject.SetActive(true);
			tishi.text="网络不给力，请检查网络";
		}
			
	}

}
