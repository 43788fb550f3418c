/*
 * On tap, reloads the first page of job cards for the category in fenlei. It clears the cards
 * under "zp_UIGrid_list", posts a form built from region values in the diqu_xinxi component, and
 * cleans the reply's markup before LitJson parses it. Each entry in "MerMsg" becomes a "zp_item"
 * card whose labels show summary fields and whose zp_item_onclick gets the full record. A full
 * page of 15 also gets a "zp_jzgd" loader below the cards, and the scene's zp_jzgd component is
 * set up so later pages carry on from here. Empty or failed replies show a message in tishi
 * instead.
 */
using System;
using UnityEngine;
using System.Collections;
using LitJson;
using System.Text.RegularExpressions;

public class jiazai_zhaopin : MonoBehaviour {

	/// <summary>
	/// Sent as the "Class" form field and handed to zp_jzgd, so later pages ask for the same
	/// category.
	/// </summary>
	public string fenlei;

	public UIGrid grid;
	public UIPanel xilaliebiao;
	public UILabel tishi;
	/// <summary>
	/// Shown from the start of a reload until the request returns, whether it succeeded or failed.
	/// </summary>
	public GameObject shuaxin_tishi;
	/// <summary>
	/// Suffix for card names. It is reset to 1 per batch, so cards are named item1, item2 and so
	/// on, and every child lookup by path depends on those names.
	/// </summary>
	private int count = 1;
	/// <summary>
	/// Overwritten from diqu_xinxi at the start of every run before the form is built, as is City.
	/// </summary>
	private string Province = "0";
	private string City = "0";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnClick(){
			StartCoroutine(zp_jz());
	}
	
	IEnumerator zp_jz(){
		tishi.gameObject.SetActive(false);
		shuaxin_tishi.SetActive (true);
		
		diqu_xinxi zhengtixinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
		Province = zhengtixinxi.sheng;
		City = zhengtixinxi.shi;
		
		zp_jzgd cdcs= GameObject.Find("zp_jzgd").GetComponent<zp_jzgd>();
		// Sets up the separate loader for later pages. This request fetches page 1, so the loader
		// continues from page 2, and 16 is one past item15, the last name a full page gives here.
		cdcs.page = 2;
		cdcs.count = 16;
		cdcs.fenlei = fenlei;
		
		// clipOffset and the panel's local position are set as a matching pair with opposite
		// signs, since NGUI scrolling moves them together. This puts the list back at one fixed
		// scroll position.
		xilaliebiao.clipOffset = new Vector2 (0, 0.8068848f);
		xilaliebiao.gameObject.transform.localPosition = new Vector3 (0, -0.8068848f, 0);
		
		GameObject sp_list=GameObject.Find("zp_UIGrid_list");
		if(sp_list.transform.childCount>0){
			// Destroy is deferred to the end of the frame, so childCount stays fixed while this
			// loop runs and each old card is reached.
			for(int i = 0;i < sp_list.transform.childCount;i++){				
				GameObject go=  sp_list.transform.GetChild(i).gameObject;
				Destroy(go);	
			}				
		}					
		
		// dizhi supplies both the key field value and the endpoint passed to WWW below.
		dizhi url = new dizhi();
		WWWForm form = new WWWForm();
		form.AddField("Key", url.key_jiekou);
		form.AddField("Type", "EmployMsg");
		form.AddField("Field", "招聘ID");
		form.AddField("OrderType", "Desc");
		form.AddField("Class", fenlei);
		form.AddField("Province",Province);
		form.AddField("City", City);
		form.AddField("County", zhengtixinxi.xian);
		form.AddField("Page", 1);
		form.AddField("PageSize", 15);
		
		// Passing a form makes this a POST, and the coroutine resumes once the download finishes
		// or fails.
		WWW wq = new WWW(url.jiekou, form);
		yield return wq;
		// Hidden before any branch, so the indicator clears on every outcome.
		shuaxin_tishi.SetActive (false);
		if (wq.error == null) {			
			Debug.Log(fenlei);
			Debug.Log(wq.text);
			// Success means "200" appears anywhere in the body. No status field is parsed.
			if(wq.text.Contains("200")){
				string canshuo= wq.text;
				// Strips HTML tags and entities the service leaves in text fields before JSON
				// parsing; &amp; is decoded after the others, so "&amp;nbsp;" ends up as "&nbsp;"
				// and not as a space.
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
				// These four replacements wrap punctuation in NGUI bbcode such as [b] and [sub]
				// for UILabel to render. They run over the whole JSON text, and none of the keys
				// read below contain these characters, so lookups still match.
				canshuo=canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
				canshuo=canshuo.Replace("、", " [b][sub].[/sub][/b] ");
				canshuo=canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
				canshuo=canshuo.Replace("&deg;", " [sup]。[/sup] ");
				
				JsonData jd = JsonMapper.ToObject(canshuo);
				JsonData jdItems = jd["MerMsg"];
				
				// 1 to 14 entries is a short page, so cards are built with no load-more control.
				// 15 or more goes to the next branch, and zero goes to the message.
				if(jdItems.Count<15 && jdItems.Count>0){
					count=1;
					yield return new WaitForSeconds(0.01f);
					for(int i = 0; i < jdItems.Count; i++)
					{				
						GameObject o = Instantiate(Resources.Load("zp_item")) as GameObject;
						o.name = "item"+ count;
						// Setting transform.parent keeps the world transform, which is why
						// localScale is reset to 1 further down.
						o.transform.parent = GameObject.Find ("zp_UIGrid_list").transform;
						// Found again by the name just assigned, so the name must be unique in the
						// scene.
						GameObject item=GameObject.Find(o.name);
						
						UILabel name=GameObject.Find(o.name+"/title").GetComponent<UILabel>();
						name.text=(string)jdItems [i] ["职位名称"];
						
						UILabel dianming=GameObject.Find(o.name+"/gs_name").GetComponent<UILabel>();
						// ToString also prints non-string values, while the (string) casts
						// elsewhere need JSON strings.
						dianming.text=jdItems [i] ["县区"].ToString()+"   "+jdItems [i] ["店名"].ToString();
						
						UILabel time=GameObject.Find(o.name+"/time").GetComponent<UILabel>();
						// A value shaped "Y/M/D h:m:s" splits at the space to "Y/M/D", then at "/"
						// to three parts, and the label becomes "M-D".
						string[] content = Regex.Split(((string)jdItems [i] ["发布时间"]), " ", RegexOptions.IgnoreCase);
						string[] time1 = Regex.Split(content[0], "/", RegexOptions.IgnoreCase);
						time.text=time1[1]+"-"+time1[2];
						
						UILabel daiyu=GameObject.Find(o.name+"/xinzi").GetComponent<UILabel>();
						daiyu.text=(string)jdItems [i] ["薪资待遇"];

						GameObject yanzheng =GameObject.Find(o.name+"/yanzheng");
						// The yanzheng badge is shown only when the trimmed 商家状态 value equals
						// "通过".
						if(((string)jdItems [i] ["商家状态"].ToString().Trim()=="通过")){
							yanzheng.SetActive(true);
						}else{
							yanzheng.SetActive(false);
						}
						
						
						// These values travel to the detail view when the card is tapped;
						// zp_item_onclick copies them on.
						zp_item_onclick canshu = GameObject.Find(o.name).GetComponent<zp_item_onclick>();
						canshu.gongsi_name=(string)jdItems [i] ["店名"];
						canshu.zhiweiname =(string)jdItems [i] ["职位名称"];
						canshu.fulidaiyu=(string)jdItems [i] ["福利待遇"];
						// With 招聘人数 "3", 学历 "X" and 工作经验 "Y", this builds "招3人/X/经验Y".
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
						
						// UIGrid overwrites this position when it repositions, so it only holds
						// until layout runs.
						item.transform.localPosition = new Vector3(1000, 10000, 0);
						item.transform.localScale = new Vector3(1f, 1f, 1f);
						count ++;
						// Setting the flag on each pass costs nothing, because the grid acts on it
						// in its own update after the loop.
						grid.repositionNow = true;	
					}						
				}else if(jdItems.Count>=15){
					count=1;
					yield return new WaitForSeconds(0.01f);
					for(int i = 0; i < jdItems.Count; i++){										
						GameObject o = Instantiate(Resources.Load("zp_item")) as GameObject;
						o.name = "item"+ count;
						o.transform.parent = GameObject.Find ("zp_UIGrid_list").transform;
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
					jzgd.transform.parent=GameObject.Find ("zp_UIGrid_list").transform;
					GameObject zp_jzgd=GameObject.Find(jzgd.name);
					// childCount now counts the cards plus the loader just added. For 15 cards,
					// zishu is 16 and y = -(14)*165-129 = -2439.
					int zishu=sp_list.transform.childCount;
					int y=-(zishu-2)*165-129;
					zp_jzgd.transform.localScale=new Vector3(1,1,1);
					zp_jzgd.transform.localPosition=new Vector3(0,y,0);					
				}
				else{
					// Reached only when "MerMsg" is empty.
					tishi.gameObject.SetActive(true);
					tishi.text="暂无信息";				
				}	
			}else{
				// A reply without "200" shows the same text as a transport error.
				tishi.gameObject.SetActive(true);
				tishi.text="网络错误";				
			}		
		}else{
			tishi.gameObject.SetActive(true);
			tishi.text="网络错误";
		}
			
	}

}
