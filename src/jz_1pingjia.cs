using System;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;
/// <summary>
/// Loads the first review of the current product to decide what the "more reviews" hint says.
/// </summary>
public class jz_1pingjia : MonoBehaviour {
	
	public gwcxianshi xinxi;
	public UILabel name;
	public UILabel content;
	public UILabel time;
	public UILabel tishi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator jzpl(){
		// The hint text is set before the request, so it shows while loading and stays if reviews
		// exist.
		tishi.text="查看更多评论";
		dizhi url=new dizhi();
		WWWForm form = new WWWForm();
		
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","GoodsComment");
		form.AddField("GoodsId",xinxi.goodid);
		form.AddField("Field","评论ID");
		form.AddField("OrderType", "Desc");
		form.AddField("Page", 1);
		// Fetches a single item only to test whether any review exists.
		form.AddField("PageSize", 1);
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
		
		Debug.Log(wq.text);
		// A failed request says so instead of parsing the error text.
		if(wq.error!=null)
		{
			tishi.text="网络错误";
			yield break;
		}
		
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
		// Reads MerMsg, as the product screen and the full list do for the same request type.
		JsonData jdItems=jd["MerMsg"];
		
		if(jdItems.Count==0)
		{
			tishi.text="暂无评论";
		}
	}
}
