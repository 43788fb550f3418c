/*
 * Builds the full review list for one product. The caller sets id and sends jzpl, which clears
 * UIGrid_scpjxq, resets the scroll panel, posts a GoodsComment request sorted by review id
 * descending, and adds one scpj item per review with user, stars, text and time. Reply text is
 * stripped of HTML tags and entities before JSON parsing. xyxx and xyxxmingxi post fixed
 * wash-order queries and only log the replies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using UnityEngine.UI;

public class jiazai_pingjia : MonoBehaviour
{
	/// <summary>
	/// Sent as GoodsId; scgood_pingjia sets it before sending jzpl.
	/// </summary>
	public string id;
	public UIGrid grid;
	public UIPanel panel;
	/// <summary>
	/// Counter for item names, restarted at 1 on each load that returns reviews.
	/// </summary>
	int count=0;
	
	public UILabel tishi;
	public GameObject jiazai;
	// Use this for initialization
	void Start ()
	{
	}
	

	
	IEnumerator jzpl(){
		jiazai.SetActive(true);
		tishi.gameObject.SetActive(false);
		GameObject sp_list = GameObject.Find("UIGrid_scpjxq");
		if (sp_list.transform.childCount > 0) {
			for (int i=0; i<sp_list.transform.childCount; i++) {
				GameObject go=sp_list.transform.GetChild(i).gameObject;
				Destroy(go); 
				
			}
		}
		// Clip offset and panel position are set to fixed values, so each load starts from the
		// same scroll position rather than where the last list was left.
		panel.clipOffset = new Vector2(0, -564);
		panel.gameObject.transform.localPosition =  new Vector3(0, 447, 0);  
		dizhi url=new dizhi();
		WWWForm form = new WWWForm();
		
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","GoodsComment");
		form.AddField("GoodsId",id);
		form.AddField("Field","评论ID");
		form.AddField("OrderType", "Desc");
		form.AddField("Page", 1);
		// Only page 1 of size 80 is requested, so at most 80 reviews appear.
		form.AddField("PageSize", 80);
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
		jiazai.SetActive(false);
		if(wq.error==null)
		{
			Debug.Log(wq.text);
			// The whole reply, JSON included, is rewritten before parsing: tags are removed,
			// entities become plain characters, and Chinese full stops and enumeration commas are
			// wrapped in NGUI bold and sub/superscript markup.
			string canshuo = wq.text;
			canshuo = canshuo.Replace("<p>", string.Empty);
			canshuo = canshuo.Replace("<div>", string.Empty);
			canshuo = canshuo.Replace("&nbsp;", " ");
			canshuo = canshuo.Replace("</p>", string.Empty);
			canshuo = canshuo.Replace("</div>", string.Empty);
			canshuo = canshuo.Replace("<br/>", "\r");
			
			canshuo = canshuo.Replace("&hellip;", "…");
			canshuo = canshuo.Replace("&amp;", "&");
			
			canshuo = canshuo.Replace("&mdash;", "-");
			canshuo = canshuo.Replace("&ldquo;", "“");
			canshuo = canshuo.Replace("&rdquo;", "”");
			
			canshuo = canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
			canshuo = canshuo.Replace("、", " [b][sub].[/sub][/b] ");
			canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
			canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");
			JsonData jd = JsonMapper.ToObject(canshuo);
						
			JsonData jdItems=jd["MerMsg"];
			
			// An empty MerMsg shows 暂无评价; a request error shows the same prompt.
			if(jdItems.Count>0)
			{
				count = 1;
				
				for(int i=0;i<jdItems.Count;i++)
				{
					GameObject o=(GameObject)Instantiate(Resources.Load("scyg/scpj"));
					o.name="item"+count;
					o.transform.parent=GameObject.Find("UIGrid_scpjxq").transform;	
					
					GameObject item=GameObject.Find(o.name);
					UILabel name=GameObject.Find(o.name+"/name").GetComponent<UILabel>();
					name.text=(string)jdItems[i]["用户名"];
					UILabel fs=GameObject.Find(o.name+"/dengji").GetComponent<UILabel>();
					string df=(string)jdItems[i]["分数"];
					// The score string is trimmed and parsed; 1 to 5 give that many filled stars,
					// so " 3" gives ★★★☆☆, and any other integer gives five empty stars. A
					// non-numeric score throws.
					if (int.Parse(df.Trim()) == 1) {
						fs.text = "★☆☆☆☆";
					} else if (int.Parse(df.Trim()) == 2) {
						fs.text = "★★☆☆☆";
					} else if (int.Parse(df.Trim()) == 3) {
						fs.text = "★★★☆☆";
					} else if (int.Parse(df.Trim()) == 4) {
						fs.text = "★★★★☆";
					} else if (int.Parse(df.Trim()) == 5) {
						fs.text = "★★★★★";
					} else {
						fs.text = "☆☆☆☆☆";
					}
					
					UILabel neirong=GameObject.Find(o.name+"/content").GetComponent<UILabel>();
					neirong.text=(string)jdItems[i]["内容"];
					
					UILabel timr=GameObject.Find(o.name+"/time").GetComponent<UILabel>();
					timr.text=(string)jdItems[i]["评论时间"];
					
					// Parked off-screen at unit scale until UIGrid repositions it.
					item.transform.localPosition =new Vector3(1000,10000,0);
					item.transform.localScale=new Vector3(1,1,1);
					count++;
					
					grid.repositionNow=true;
					
				}
			}
			else
			{
				tishi.gameObject.SetActive(true);
				tishi.text="暂无评价";	
			}
			
			
		}
		else
		{
			tishi.gameObject.SetActive(true);
			tishi.text="暂无评价";	
		}
	}
	
	
	/// <summary>
	/// Posts a WashOrderList query for a fixed Uid, newest 50 on page 1, and only logs the reply.
	/// </summary>
	IEnumerator xyxx(){
		dizhi url=new dizhi();
		WWWForm form = new WWWForm();
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","WashOrderList");
		form.AddField("Uid","demo_user");
		form.AddField("Field","洗衣订单ID");
		form.AddField("OrderType", "Desc");
		form.AddField("Page", 1);
		form.AddField("PageSize", 50);
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
		
		Debug.Log(wq.text);
	}
	
	
	/// <summary>
	/// Posts a WashDetailList query for a fixed Gid and only logs the reply.
	/// </summary>
	IEnumerator xyxxmingxi(){
		
		dizhi url=new dizhi();
		WWWForm form = new WWWForm();
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","WashDetailList");
		form.AddField("Gid","100000");
		
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
		
		Debug.Log(wq.text);
		
	}
}
