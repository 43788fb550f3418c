/*
 * Loads the first page of shops into UIGrid_scshop, filtered by flname and tuijian, and sends a
 * location with the request. jiazai_shops restarts the flow. jzdp clears the list and scroll panel
 * and reads the location from Person_Msg, then jz seeds the jzgdsc_shops load-more component with
 * the same filters, posts the GoodsList request and builds one sc_shop row per shop. Start_IOSGPS
 * is a separate path that reads the device location service before calling jz; jingdu and weidu
 * carry the location into jz.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class sc_jzshop : MonoBehaviour {
	public int dflid;
	public int xxfl_id;
	public string flname;
	public UIGrid grid;
	/// <summary>
	/// Row name suffix, reset to 1 on each load.
	/// </summary>
	private int count=1;
	public UILabel tishi;
	
	public GameObject loading;
	public UIPanel scrow;
	
	/// <summary>
	/// Location used by jz; Start_IOSGPS puts latitude in jingdu and longitude in weidu. Zero for
	/// both counts as unknown.
	/// </summary>
	private float jingdu;
	private float weidu;
	public string tuijian;
	void jiazai_shops()
	{
		// Stopping first keeps an earlier jzdp or jz from filling the list alongside the new load.
		StopAllCoroutines();	
		
		StartCoroutine(jzdp());	
	}
	
	IEnumerator jzdp()
	{
		loading.SetActive(true);
		tishi.gameObject.SetActive(false);
		
		GameObject sp_list=GameObject.Find("UIGrid_scshop");
		if(sp_list.transform.childCount>0)
		{
			// Destroy is deferred to the end of the frame, so childCount stays fixed during this
			// loop.
			for(int i=0;i <sp_list.transform.childCount;i++)
			{
				GameObject go=sp_list.transform.GetChild(i).gameObject;
				Destroy(go);
			}
		}
		
		scrow.clipOffset=new Vector2(0,-510);
		scrow.gameObject.transform.localPosition=new Vector3(0,393,0);
		
		
		Person_Msg location=GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		jingdu=location.jingdu;
		weidu=location.weidu;
		

		
		// With no location yet it waits half a second once and reads the location again; if it
		// is still unknown, zeros are sent.
		if(jingdu==0&&weidu==0)
		{
			yield return new WaitForSeconds(0.5f) ;
			jingdu=location.jingdu;
			weidu=location.weidu;
		}
		
		StartCoroutine(jz());
	}
	
	IEnumerator jz()
	{
		// The load-more component gets the same filters and location, so its pages match this one;
		// count 16 follows item1 to item15.
		jzgdsc_shops jzgd_sp=GameObject.Find("jzgd_scshops").GetComponent<jzgdsc_shops>();
		jzgd_sp.Page=1;
		jzgd_sp.count =16;
		jzgd_sp.flname=flname;
		jzgd_sp.jingdu=jingdu;
		jzgd_sp.weidu=weidu;
		jzgd_sp.tuijian=tuijian;
		
		GameObject sp_list=GameObject.Find("UIGrid_scshop");
		
		
		diqu_xinxi address=GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
		
		dizhi url=new dizhi();
		WWWForm form=new WWWForm();
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","GoodsList");
		Debug.Log(flname);
		form.AddField("Search",flname);
		form.AddField("Isrem",tuijian);
		form.AddField("Field","店名");
		form.AddField("OrderType","asc");
		form.AddField("y",jingdu.ToString ());
		form.AddField("x",weidu.ToString ());
		form.AddField("Province",address.sheng);
		form.AddField("City",address.shi);
		form.AddField("County",address.xian);
		form.AddField("Page",1);
		form.AddField("PageSize",15);
		
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
		loading.SetActive(false);
		if(wq.error==null)
		{
			Debug.Log (wq.text);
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
				
				JsonData jdItems=jd["MerList"];
				
				if(jdItems.Count<=15&&jdItems.Count>0)
				{
					count=1;
					for(int i=0;i<jdItems.Count;i++)
					{
						GameObject o=(GameObject)Instantiate(Resources.Load ("shangcheng/newsc/sc_shop"));
						o.name="item"+count;
						o.transform.parent=GameObject.Find("UIGrid_scshop").transform;
						GameObject item=GameObject.Find(o.name);
						
						UILabel price=GameObject.Find(o.name+"/dianming").GetComponent<UILabel>();
						price.text=(string)jdItems[i]["店名"];
						
						UILabel name=GameObject.Find(o.name+"/neirong").GetComponent<UILabel>();
						name.text=(string)jdItems[i]["详细地址"];
						
						UILabel yunfei=GameObject.Find(o.name+"/diqu").GetComponent<UILabel>();
						
						// Distance buckets apply only when both coordinates are nonzero; otherwise
						// the row shows the county name from diqu_xinxi.
						if(jingdu!=0&&weidu!=0)
						{
							// desum is scaled by 1000 and tested against meter limits, and the
							// first match wins. For example, 0.35 gives 350, which fails the 50,
							// 100, 200 and 300 tests and lands in the 500 bucket.
							float juli=float.Parse(jdItems[i]["desum"].ToString ());
							
							if(juli*1000<=50)
							{
								yunfei.text="50米以内";
							}
							else if(juli*1000<=100&&juli*1000>50)
							{
								yunfei.text="100米以内";
							}
							else if(juli*1000<=200&&juli*1000>100)
							{
								yunfei.text="200米以内";
							}
							else if(juli*1000<=300&&juli*1000>200)
							{
								yunfei.text="300米以内";
							}
							else if(juli*1000<=500&&juli*1000>300)
							{
								yunfei.text="500米以内";
							}
							else if(juli*1000<=1000&&juli*1000>500)
							{
								yunfei.text="1公里以内";
							}
							else if(juli*1000<=2000&&juli*1000>100)
							{
								yunfei.text="2公里以内";
							}
							else if(juli*1000<=3000&&juli*1000>200)
							{
								yunfei.text="3公里以内";
							}
							else if(juli*1000<=5000&&juli*1000>3000)
							{
								yunfei.text="5公里以内";
							}
							else
							{
								yunfei.text="5公里以外";
							}
						}
						else
						{
							yunfei.text=address.xian;
						}
						
						UILabel qsqingluang=GameObject.Find(o.name+"/hd").GetComponent<UILabel>();
						
						// The blank check comes first because float.Parse throws on an empty
						// string; blank and zero both show a zero minimum.
						if(jdItems[i]["起送价格"].ToString().Trim()==string.Empty)
						{
							qsqingluang.text="商家0元起送";
						}
						else if(float.Parse(jdItems[i]["起送价格"].ToString())==0)
						{
							qsqingluang.text="商家0元起送";
						}
						else
						{
							qsqingluang.text="商家"+jdItems[i]["起送价格"].ToString()+"元起送";
						}
						
						
						
						shops_item chuancan=GameObject.Find(o.name).GetComponent<shops_item>();
						chuancan.username=(string)jdItems[i]["商家用户名"];
						
						chuancan.ps_price=(string)jdItems[i]["配送费"];
						
						chuancan.pic=(string)jdItems[i]["商家图片"];
						
						// Unlike the string casts above, ToString also accepts a JSON number here.
						chuancan.qisongjia=jdItems[i]["起送价格"].ToString();
						
						chuancan.shopname=(string)jdItems[i]["店名"];
						
						chuancan.shop_tel=(string)jdItems[i]["手机"];
						
						chuancan.shop_Id=(string)jdItems[i]["商家ID"];
						
						// Reparenting keeps world scale, so it is reset; the row stays far off
						// until repositionNow lays out the grid.
						item.transform.localPosition=new Vector3(1000,10000,0);
						item.transform.localScale =new Vector3(1,1,1);
						
						count=count+1;
						
						grid.repositionNow=true;
						
						// shops_item's loadig_pic then fetches the shop picture named by the pic
						// field set above.
						GameObject.Find(o.name).SendMessage("loadig_pic");
						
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
					GameObject jzgd=(GameObject)Instantiate(Resources.Load ("shangcheng/newsc/jzgd_shops"));
					jzgd.name="jzgd_shops";
					jzgd.transform.parent=GameObject.Find("UIGrid_scshop").transform;
					GameObject zc_jzgd=GameObject.Find(jzgd.name);
					int zishu=sp_list.transform.childCount;
					// Example: 15 rows plus the new button give 16 children, so y = -(14)*180-136
					// = -2656.
					int y=-(zishu-2)*180-136;
					zc_jzgd.transform.localScale =new Vector3(1,1,1);
					zc_jzgd.transform.localPosition =new Vector3(0,y,0);
				}
			}
			else
			{
				tishi.gameObject.SetActive(true);
				// Here the raw response text is shown, unlike the network error text for a failed
				// request.
				tishi.text=wq.text;
			}
		}
		else
		{
			tishi.gameObject.SetActive(true);
			tishi.text="网络错误";
		}
	}

	/// <summary>
	/// Waits through up to ten one-second polls while the location service initializes. On timeout
	/// or failure it calls jz with zero location, which jz shows as the county name.
	/// </summary>
	IEnumerator Start_IOSGPS()
	{
		jingdu=0;
		weidu=0;
		iPhoneSettings.StartLocationServiceUpdates();
		
		int maxWait = 10;
		while(iPhoneSettings.locationServiceStatus == LocationServiceStatus.Initializing && maxWait > 0)
		{
			yield return new WaitForSeconds(1);
			maxWait--;   
		}
		
		if(maxWait < 1&&iPhoneSettings.locationServiceStatus == LocationServiceStatus.Initializing)
		{
			StartCoroutine(jz());
			yield break;
		}
		
		if(iPhoneSettings.locationServiceStatus == LocationServiceStatus.Failed)
		{
			print("User denied access to device location");
			StartCoroutine(jz());
			yield break;
		}
		
		jingdu = Input.location.lastData.latitude; 
		weidu=Input.location.lastData.longitude;
		
		// Nonzero readings get a fixed offset added; zero readings are left as they are, so jz
		// still treats them as unknown.
		if(jingdu==0&&weidu==0)
		{
		}
		else
		{
			jingdu=jingdu+0.004178742f;
			weidu=weidu+0.01256056f;
		}
		
		
		StartCoroutine(jz());
	}
	
}
