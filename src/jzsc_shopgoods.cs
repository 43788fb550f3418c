/*
 * Loads the first page of one shop's goods into UIGrid_scgoods after first resetting the list, the
 * scroll panel and the bottom cart totals. It seeds the jzgdscgoods component with page 1, next
 * row suffix 16 and the shop user name, so its later load-more calls continue this list. Rows come
 * from the scgoods prefab, get their labels and goods_item fields from the response, and are then
 * sent jz_pic. A load-more button is added when exactly 15 goods come back; an empty list or a
 * failed request shows a message in tishi instead.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jzsc_shopgoods : MonoBehaviour {
	
	public string shop_ID;
	public string fhzfc;
	public string peisongfei;
	public string qsongjia;
	public string shop_tel;
	public GameObject loading;
	public UILabel tishi;
	
	/// <summary>
	/// Suffix for row names; it is reset to 1 on each load, so the first page uses item1 to item15.
	/// </summary>
	private int count=0;
	public UIGrid grid;
	public UIPanel scrow;
	public string shop_uname;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator jzgoods()
	{
		GameObject.Find("Button_sc").SendMessage("pdsfsc");
		UILabel shuliang=GameObject.Find("bottom/count").GetComponent<UILabel>();
		UILabel lab=GameObject.Find("bottom/lab").GetComponent<UILabel>();
		UILabel totleprice=GameObject.Find("bottom/price").GetComponent<UILabel>();
		
		// Blanking these three labels empties the cart totals, which the plus and minus buttons
		// read as no goods.
		shuliang.text=string.Empty;
		lab.text=string.Empty;
		totleprice.text=string.Empty;
		
		
		
		loading.SetActive(true);
		tishi.gameObject.SetActive(false);
		scrow.clipOffset=new Vector2(0,-560);
		scrow.gameObject.transform.localPosition=new Vector3(0,442.5f,0);
		
		jzgdscgoods jzgd_sp=GameObject.Find("jzgd_scgoods").GetComponent<jzgdscgoods>();
		jzgd_sp.Page=1;
		// 16 follows the at most 15 names this page uses.
		jzgd_sp.count =16;
		jzgd_sp.shop_uname=shop_uname;
		
		GameObject sp_list=GameObject.Find("UIGrid_scgoods");
		if(sp_list.transform.childCount>0)
		{
			// Destroy only takes effect at the end of the frame, so childCount stays fixed while
			// this loop walks all children.
			for(int i=0;i <sp_list.transform.childCount;i++)
			{
				GameObject go=sp_list.transform.GetChild(i).gameObject;
				Destroy(go);
			}
		}
		
		diqu_xinxi address=GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
		
		dizhi url=new dizhi();
		WWWForm form=new WWWForm();
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","ShopGoodsDetail");
		form.AddField("Uid",shop_uname);
		form.AddField("Field","标题");
		form.AddField("OrderType","asc");
		form.AddField("Page",1);
		form.AddField("PageSize",15);
		
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
		loading.SetActive(false);
		if(wq.error==null)
		{
			Debug.Log (wq.text);
			// A body without 200 anywhere is treated as an error and shows the network error text.
			if(wq.text.Contains("200"))
			{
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
				
				JsonData jdItems=jd["MerMsg"];
				
				if(jdItems.Count<=15&&jdItems.Count>0)
				{
					count=1;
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
						// An empty sold value is shown as zero sold.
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
						
						
						item.transform.localPosition=new Vector3(1000,10000,0);
						item.transform.localScale =new Vector3(1,1,1);
						
						count=count+1;
						
						grid.repositionNow=true;
						
						// jz_pic is sent only after the row's goods_item fields are filled.
						GameObject.Find(o.name).SendMessage("jz_pic");
						
					}
				}
				else if(jdItems.Count==0)
				{
					tishi.gameObject.SetActive(true);
					tishi.text="暂无信息";
				}
				
				
				if(jdItems.Count==15)
				{
					yield return new WaitForSeconds(0.01f);
					GameObject jzgd=(GameObject)Instantiate(Resources.Load ("shangcheng/newsc/jzgd_goods"));
					jzgd.name="jzgd_shops";
					jzgd.transform.parent=GameObject.Find("UIGrid_scgoods").transform;
					GameObject zc_jzgd=GameObject.Find(jzgd.name);
					// The children destroyed before the request are gone by now, so 15 rows plus
					// the button give 16 children and y = -(14)*181-135 = -2669.
					int zishu=sp_list.transform.childCount;
					int y=-(zishu-2)*181-135;
					zc_jzgd.transform.localScale =new Vector3(1,1,1);
					zc_jzgd.transform.localPosition =new Vector3(0,y,0);
				}
			}
			else
			{
				tishi.gameObject.SetActive(true);
				tishi.text="网络错误";
			}
		}
		else
		{
			tishi.gameObject.SetActive(true);
			tishi.text="网络错误";
		}
		
		
	}
	
	/// <summary>
	/// Stops any running load and sets sfjzcg to true on each goods_item under UIGrid_scgoods.
	/// </summary>
	void meiyoutujz()
	{
		StopAllCoroutines();
		
		goods_item[] array=GameObject.Find("UIGrid_scgoods").GetComponentsInChildren<goods_item>();
		
		foreach(goods_item b in array)
		{
			b.sfjzcg=true;
		}
	}
}
