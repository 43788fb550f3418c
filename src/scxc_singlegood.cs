/*
 * Loads one product for the subcategory name in flname and shows its picture in si_good. jz_spxxfl
 * sets flname and sends jzt, which posts a GoodsList search with the region from diqu_xinxi,
 * strips HTML markup from the reply, and stores the first result's fields. It then downloads the
 * image at url.goodspics plus the 图片 path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using System.Linq;
using UnityEngine.UI;

public class scxc_singlegood : MonoBehaviour
{

	public UITexture si_good;
	
	/// <summary>
	/// Fields of the first search result, overwritten by each load that returns results; a load
	/// with none keeps the previous values.
	/// </summary>
	string goodid;
	string shopid;
	string classid;
	string good_name;
	string good_price;
	string shop_transform_price;
	string had_purch;
	string pic_url;
	string tixing;
	string jianjie;
	public string flname;
	public string spId;
	
	void OnClick(){
	}
	
	void Update(){}
	
	IEnumerator jzt(){
		
		// Province, city and county are read from diqu_xinxi on quanjudizhi_xinxi and sent with
		// the search.
		diqu_xinxi address=GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
		dizhi url=new dizhi();
		WWWForm form = new WWWForm();
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","GoodsList");
		// flname is searched against 标题, ascending, first page of 15; only the first hit is used.
		form.AddField("Search", flname);
		form.AddField("Field","标题");
		form.AddField("OrderType", "asc");
		form.AddField("Province", address.sheng);
		form.AddField("City", address.shi);
		form.AddField("County", address.xian);
		form.AddField("Page",1);
		form.AddField("PageSize", 15);
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
		
		// Any error, or a reply without "200", ends the coroutine silently and si_good keeps its
		// old texture.
		if(wq.error==null &&wq.text.Contains("200") )
		{
			
			// The same tag and entity cleanup as the review lists, applied before parsing.
			string canshuo=wq.text;
			
			canshuo=canshuo.Replace("<p>",string.Empty);
			canshuo=canshuo.Replace("<div>",string.Empty);
			
			canshuo=canshuo.Replace("&nbsp;"," ");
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
			
			JsonData jd=JsonMapper.ToObject(canshuo);
			JsonData jdItems=jd["MerList"];
			
			if(jdItems.Count>0)
			{
				goodid=(string)jdItems[0]["产品ID"];
				shopid=(string)jdItems[0]["商家用户名"];
				classid=(string)jdItems[0]["分类ID"];
				good_name=(string)jdItems[0]["标题"];
				
				good_price = (string)jdItems[0]["价格"];
				shop_transform_price =  (string)jdItems[0]["配送费"];
				had_purch=(string)jdItems[0]["已售"];
				pic_url=(string)jdItems[0]["图片"];
				tixing=(string)jdItems[0]["消费提醒"];
				jianjie=(string)jdItems[0]["简介"];
				
				
				//	图片显示
				string aa=(string)jdItems[0]["图片"];
				
				// The 图片 path is appended to url.goodspics and the coroutine waits for the
				// download; a failed download leaves the texture unchanged.
				WWW w1 = new WWW(url.goodspics+aa);
				yield return w1;
				
				if (w1.error==null)
				{
					si_good.mainTexture = w1.texture;
				}				
			}
		}
		
		
	}
}
