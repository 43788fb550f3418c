/*
 * Loads the next page of a shop's goods into UIGrid_scgoods on a load-more request. jzsc_shopgoods
 * seeds Page, count and shop_uname before the first call, so the coroutine asks for page 2 first
 * and names new rows from item16 onward. Each call removes the old load-more button, posts the
 * page request and adds one scgoods row per returned good. It puts a new load-more button at the
 * end only when a full page of 15 came back.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jzgdscgoods : MonoBehaviour {
	public int Page;
	/// <summary>
	/// Suffix for the next row name; it is kept across calls so that names stay unique for the
	/// GameObject.Find lookups by name.
	/// </summary>
	public int count;
	public string shop_uname;
	public UIGrid grid;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator jiazai_shops()
	{
		GameObject ysc=GameObject.Find("jzgd_shops");
		if(ysc!=null)
		{
			// Destroy is deferred to the end of the frame, but the request below yields, so the
			// old button is gone before the children are counted again.
			Destroy(ysc);
		}
		
		Page++;
		dizhi url=new dizhi();
		WWWForm form=new WWWForm();
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","ShopGoodsDetail");
		form.AddField("Uid",shop_uname);
		form.AddField("Field","标题");
		form.AddField("OrderType","asc");
		form.AddField("Page",Page);
		form.AddField("PageSize",15);
		
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
		if(wq.error==null)
		{
			Debug.Log (wq.text);
			// Any occurrence of 200 in the body counts as success; otherwise nothing is added.
			if(wq.text.Contains("200"))
			{
				string canshuo=wq.text;
				// Before parsing, markup tags are stripped, HTML entities become characters and
				// some punctuation is wrapped in NGUI bold, sub or sup tags, so the labels show it
				// that way.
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
				
				JsonData jdItems=jd["MerMsg"];
				
				if(jdItems.Count<=15&&jdItems.Count>0)
				{
					for(int i=0;i<jdItems.Count;i++)
					{
						GameObject o=(GameObject)Instantiate(Resources.Load ("shangcheng/newsc/scgoods"));
						o.name="item"+count;
						o.transform.parent=GameObject.Find("UIGrid_scgoods").transform;
						GameObject item=GameObject.Find(o.name);
						
						UILabel price=GameObject.Find(o.name+"/price").GetComponent<UILabel>();
						price.text="￥："+(string)jdItems[i]["价格"];
						
						UILabel name=GameObject.Find(o.name+"/name").GetComponent<UILabel>();
						name.text=(string)jdItems[i]["标题"];
						
						UILabel yigou=GameObject.Find(o.name+"/Label").GetComponent<UILabel>();
						if((string)jdItems[i]["已售"]==string.Empty)
						{
							yigou.text="已售：0";
						}
						else
						{
							yigou.text="已售："+(string)jdItems[i]["已售"];
						}
						
						goods_item chuancan=GameObject.Find(o.name).GetComponent<goods_item>();
						chuancan.goodid=(string)jdItems[i]["产品ID"];
						chuancan.shopid=(string)jdItems[i]["商家用户名"];
						chuancan.good_price=(string)jdItems[i]["价格"];
						chuancan.good_name=(string)jdItems[i]["标题"];
						chuancan.pic_url=(string)jdItems[i]["图片"];
						chuancan.had_purch=(string)jdItems[i]["已售"];
						chuancan.tixing=(string)jdItems[i]["消费提醒"];
						chuancan.jianjie=(string)jdItems[i]["简介"];
						
						// Setting the parent keeps the world transform, so scale is reset to 1;
						// the far-off position holds until the grid repositions on repositionNow.
						item.transform.localPosition=new Vector3(1000,10000,0);
						item.transform.localScale =new Vector3(1,1,1);
						
						count=count+1;
						
						grid.repositionNow=true;
						
						GameObject.Find(o.name).SendMessage("jz_pic");
						
					}
				}
				
				if(jdItems.Count==15)
				{
					yield return new WaitForSeconds(0.01f);
					GameObject jzgd=(GameObject)Instantiate(Resources.Load ("shangcheng/newsc/jzgd_goods"));
					jzgd.name="jzgd_shops";
					jzgd.transform.parent=GameObject.Find("UIGrid_scgoods").transform;
					GameObject zc_jzgd=GameObject.Find(jzgd.name);
					
					GameObject sp_list=GameObject.Find("UIGrid_scgoods");
					int zishu=sp_list.transform.childCount;
					// Example: after page 2 there are 30 rows plus the new button, 31 children, so
					// y = -(29)*181-135 = -5384.
					int y=-(zishu-2)*181-135;
					zc_jzgd.transform.localScale =new Vector3(1,1,1);
					zc_jzgd.transform.localPosition =new Vector3(0,y,0);
				}
			}
		}
	}
}
