/*
 * Shows one product in the detail panel from its public string fields and starts two web loads.
 * One fetches the picture from the goodspics address plus pic_url. The other posts a form to the
 * jiekou address for one review. The review reply is stripped of some HTML tags and entities, then
 * parsed as JSON, and the first MerMsg item fills the reviewer, content and time labels.
 * add_ordercar reads this component's product fields when adding to the cart.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Xml.XPath;
using System.Collections.Generic;

public class gwcxianshi : MonoBehaviour {
	public string goodid;
	public string shopid;
	public string classid;
	public string good_name;
	public string good_price;
	public string shop_transform_price;
	public string had_purch;
	public string pic_url;
	public string tixing;
	public string jianjie;
	/// <summary>
	/// This UILabel field hides Component.name, so name.text writes the product label.
	/// </summary>
	public UILabel name;
	public UILabel price;
	public UILabel ps_price;
	public UITexture tupian;
	public UILabel pingjianame;
	public UILabel pj_content;
	public UILabel time;
	public UILabel chankanhuoobu;
	public UILabel xsjianjie;
	
	void Start () {
	
	}
	
	void Update () {

	}

	void xianshi()
	{
		xsjianjie.text = "简介：" + jianjie;
		tupian.mainTexture = null;
		name.text = good_name;
		price.text = "￥："+good_price;
		// An empty fee, or one at or below zero such as '0', clears the fee label, while '5' shows
		// it; a non-numeric value makes float.Parse throw.
		if(shop_transform_price==string.Empty||float.Parse(shop_transform_price)<=0)
		{
			ps_price.text=string.Empty;
		}
		else{
		ps_price.text = "商家配送费￥："+shop_transform_price.ToString();}
		// Both loads run at once and fill their own labels when done; the loads of a product shown
		// before are stopped first, so they cannot finish last and overwrite this one.
		StopAllCoroutines ();
		StartCoroutine (jzpl ());
		StartCoroutine (jz_pic());

	}

	IEnumerator jz_pic ()
	{
		// Clearing the texture first stops the previous picture from showing while loading; on a
		// request error the texture stays empty.
		tupian.mainTexture=null;
		dizhi urls = new dizhi();
		WWW wq =new WWW(urls.goodspics+pic_url);
		yield return wq;
		if (wq.error == null) {
			tupian.mainTexture=wq.texture;
		}
	}

	IEnumerator jzpl()
	{
		chankanhuoobu.text = "正在加载评论";
		dizhi url = new dizhi();
		WWWForm form = new WWWForm(); 
		// The form asks for page 1 with page size 1, sorted descending, so the reply holds at most
		// one review.
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","GoodsComment");
		form.AddField("GoodsId",goodid);
		form.AddField("Field","评论ID");
		form.AddField("OrderType","Desc");
		form.AddField("Page","1");
		form.AddField("PageSize","1");
		WWW wq =new WWW(url.jiekou,form);
		yield return wq;
		Debug.Log(wq.text);
		// A failed request clears the review and says so; the hint still opens the review page.
		if (wq.error != null) {
			pingjianame.text = string.Empty;
			pj_content.text = string.Empty;
			time.text = string.Empty;
			chankanhuoobu.text = "网络错误";
			yield break;
		}
		string canshuo = wq.text;
		// These replacements run on the raw text before JSON parsing, turning tags and entities
		// into plain characters or NGUI bold, sub and sup markup; for example '&amp;' becomes '&'
		// and '<br/>' becomes a carriage return.
		canshuo=canshuo.Replace("<p>",string.Empty);
		canshuo=canshuo.Replace("<div>",string.Empty);
		canshuo=canshuo.Replace("&nbsp;", " ");
		canshuo=canshuo.Replace("</p>",string.Empty);
		canshuo=canshuo.Replace("</div>",string.Empty);
		canshuo=canshuo.Replace("<br/>", "\r");
		canshuo=canshuo.Replace("&hellip;", "…");
		canshuo=canshuo.Replace("&amp;", "&");
		canshuo=canshuo.Replace("&mdash;", "-");
		canshuo=canshuo.Replace("&ldquo;", "“");
		canshuo=canshuo.Replace("&rdquo;", "”");
		canshuo=canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
		canshuo=canshuo.Replace("、", " [b][sub].[/sub][/b] ");
		canshuo=canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
		canshuo=canshuo.Replace("&deg;", " [sup]。[/sup] ");
		JsonData jd   = JsonMapper.ToObject(canshuo);
		JsonData jdItems = jd["MerMsg"];
		// An empty MerMsg array clears the three labels and shows a fallback hint instead of a
		// review.
		if(jdItems.Count==0)
		{
			pingjianame.text = string.Empty;
			pj_content.text=string.Empty;
			time.text=string.Empty;
			chankanhuoobu.text="暂无评论";
		}
		else{
		pingjianame.text = (string)jdItems[0]["用户名"];
		pj_content.text = (string)jdItems[0]["内容"];
		time.text = (string)jdItems[0]["评论时间"];
		chankanhuoobu.text="点击查看更多评论";
		}
	}
}
