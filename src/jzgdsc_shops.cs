/*
 * Loads the next page of shops for the "load more" button. jiazai_shops posts the search, location
 * and region to the API. It turns each returned shop into a row under UIGrid_scshop with distance
 * and minimum-order text, and passes its data to the row's shops_item. The search button resets
 * Page, count and flname; Page steps up before each request and back down on a network error. A
 * full page of 15 adds a new load-more button at the end of the grid.
 */
using UnityEngine;
using System.Collections ;
using LitJson;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
public class jzgdsc_shops : MonoBehaviour {
public int Page;
public int count;
public string flname;
public UIGrid grid;
	public float jingdu;
	public float weidu;
	public string dianjileixing;
	public string tuijian;

	void Start () {
	
	}

	void Update () {
	
	}


	   IEnumerator jiazai_shops() 
	{		Page++;
		diqu_xinxi dizhixinxi=GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
				dizhi url=new dizhi();
				WWWForm form = new WWWForm();
				form.AddField("Key", url.key_jiekou);
				form.AddField("Type", "GoodsList");
				Debug.Log(flname);
				form.AddField("Search", flname);
				form.AddField("Field", "店名");
				form.AddField("OrderType","asc");
				form.AddField("Isrem", tuijian);
				form.AddField("y", jingdu.ToString());
				form.AddField("x", weidu.ToString());
				form.AddField("Province", dizhixinxi.sheng);
				form.AddField("City", dizhixinxi.shi);
				form.AddField("County", dizhixinxi.xian);
				form.AddField("Page", Page);
				form.AddField("PageSize",15);
				// The form asks for PageSize 15, and the 15-item checks below rely on that.
				WWW wq=new WWW(url.jiekou,form);
					yield return wq;			
				// The old "load more" button is removed unless the request fails; then it stays and
				// the next tap asks the same page again.
				GameObject gdsc=GameObject.Find("jzgd_shops");
					if(gdsc!=null&&wq.error==null)
					{
						Destroy(gdsc);
					}
					if(wq.error==null)
					{
					Debug.Log(wq.text);
					// Any response whose text contains "200" is parsed; otherwise nothing is
					// built.
					if(wq.text.Contains("200"))
					{
					string canshuo=wq.text;
					// HTML tags are stripped and entities turned into plain characters before
					// parsing, and some punctuation is wrapped in bold, sub or sup tags for the
					// label.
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
						// Rows are built only for 1 to 15 shops; an empty page adds nothing.
						if(jdItems.Count<=15&&jdItems.Count>0)
						{
									
									for(int i=0;i<jdItems.Count;i++)
									{
										
										GameObject o = (GameObject)Instantiate(	Resources.Load("shangcheng/newsc/sc_shop"));
										// Names come from count, which the search button sets to
										// 16, so new rows continue as item16, item17 and so on and
										// are found again by name.
										o.name="item"+count;
										o.transform.parent=GameObject.Find("UIGrid_scshop").transform;
										
										
										GameObject item=GameObject.Find(o.name);
										UILabel price=GameObject.Find(o.name+"/dianming").GetComponent<UILabel>();
										price.text=(string)jdItems[i]["店名"];
										UILabel name=GameObject.Find(o.name+"/neirong").GetComponent<UILabel>();
										name.text=(string)jdItems[i]["详细地址"];
										
										UILabel yunfei=GameObject.Find(o.name+"/diqu").GetComponent<UILabel>();
										// When both coordinates are nonzero, desum is read as
										// kilometres and sorted into ranges, with earlier branches
										// taking the smaller ones. Example: 0.08 gives 80 m,
										// "100米以内", and 1.5 gives 1500 m, "2公里以内". Without a
										// location the county name is shown.
										if(jingdu!=0&&weidu!=0)
										{
										float juli=float.Parse(jdItems[i]["desum"].ToString());
										if(juli*1000f<=50)
										{
											yunfei.text="50米以内";
										}
										else if (juli*1000f<=100&&juli*1000f>50)
												{
													yunfei.text="100米以内";
													
												}
										else if (juli*1000f<=200f&&juli*1000>100)
												{
													yunfei.text="200米以内";
													
												}
										else if (juli*1000f<=300f&&juli*1000>200)
												{
													yunfei.text="300米以内";
													
												}
										else if (juli*1000f<=500&&juli*1000f>300)
												{
													yunfei.text="500米以内";
													
												}
										else if (juli*1000f<=1000&&juli*1000f>500)
												{
													yunfei.text="1公里以内";
													
												}
										else if (juli*1000f<=2000&&juli*1000f>100)
												{
													yunfei.text="2公里以内";
													
												}
										else if (juli*1000f<=3000&&juli*1000f>200)
												{
													yunfei.text="3公里以内";
													
												}
										else if (juli*1000f<=5000&&juli*1000f>3000)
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
											yunfei.text=dizhixinxi.xian;
											
										}
										UILabel qsqingluang=GameObject.Find(o.name+"/hd").GetComponent<UILabel>();
										// A minimum of 0 shows a fixed zero-yuan text; otherwise
										// the server's value is put into the text.
										if(float.Parse(jdItems[i]["起送价格"].ToString())==0)
										{
											qsqingluang.text="商家0元起送";
										}else{
												qsqingluang.text="商家"+jdItems[i]["起送价格"].ToString()+"元起送";
										}
											shops_item chuancan=GameObject.Find(o.name).GetComponent<shops_item>();
										chuancan.username=(string)jdItems[i]["商家用户名"];
										chuancan.ps_price=(string)jdItems[i]["配送费"];
										chuancan.pic=(string)jdItems[i]["商家图片"];
										chuancan.qisongjia=jdItems[i]["起送价格"].ToString();
										chuancan.shopname=(string)jdItems[i]["店名"];
										chuancan.shop_tel=(string)jdItems[i]["手机"];
										chuancan.shop_Id=(string)jdItems[i]["商家ID"];
										
										
										item.transform.localPosition=new Vector3(1000f,10000f,0.0f);
										item.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
										count++;
										grid.repositionNow=true;
											// loadig_pic is sent only after the row's shops_item
											// has its pic value.
											GameObject.Find(o.name).SendMessage("loadig_pic");
									}
					}
						if(jdItems.Count==15)
						{
							// The short wait lets the old button's Destroy finish, since Unity
							// destroys at the end of the frame, before the children are counted.
							yield return new WaitForSeconds(0.01f);
							GameObject jzgd = (GameObject)Instantiate(	Resources.Load("shangcheng/newsc/jzgd_shops"));
							jzgd.name="jzgd_shops";
							jzgd.transform.parent=GameObject.Find("UIGrid_scshop").transform;
							GameObject zc_jzgd=GameObject.Find(jzgd.name);
							GameObject sp_list=GameObject.Find("UIGrid_scshop");
							int zishu=sp_list.transform.childCount;
							// Example: with 30 rows in the grid plus the new button, zishu is 31
							// and y = -(29)*180-136 = -5356.
							int y=-(zishu-2)*180-136;
							zc_jzgd.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
							zc_jzgd.transform.localPosition=new Vector3(0f,y,0f);
							
						}
			}
		}
		else
		{
			Page--;
		}
	}
}
