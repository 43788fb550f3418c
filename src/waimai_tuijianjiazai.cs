/*
 * Loads entries for the current region and fills up to three fixed slots. The region comes from
 * the diqu_xinxi on quanjudizhi_xinxi, and the reply's MerList is cleaned of HTML. The first three
 * items set labels a1 to a3 and the fields of the dakai_tuijianshangjia on tuijian1 to tuijian3,
 * each of which is then sent jiazaitupian. Unused slots get blank labels, and their
 * dakai_tuijianshangjia is left untouched.
 */
using UnityEngine;
using System.Collections;
using LitJson;



public class waimai_tuijianjiazai : MonoBehaviour {
	
	public GameObject tuijian1;
	public GameObject tuijian2;
	public GameObject tuijian3;
	
	//名称
	public UILabel a1;
	public UILabel a2;
	public UILabel a3;
	
	
	
	/// <summary>
	/// These default to "0", but the request always uses the values read from diqu_xinxi.
	/// </summary>
	string Province="0";
	string City="0";
	string County="0";
	
	// Use this for initialization
	void Start () {
		// Start runs once per component, so the slots are not refreshed later by this script.
		StartCoroutine(jiazai_wm_tuijian());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	 IEnumerator jiazai_wm_tuijian(){
			// quanjudizhi_xinxi must exist and be active here, or Find returns null and
			// GetComponent throws.
			diqu_xinxi zhengtixinxi=GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
			Province=zhengtixinxi.sheng;
			City=zhengtixinxi.shi;
			County=zhengtixinxi.xian;
			
			dizhi lujing=new dizhi();
			
			string jiekou=lujing.jiekou;
			WWWForm form=new WWWForm();
			form.AddField("Key",lujing.key_jiekou);
			form.AddField("Type","RanMerList");
			form.AddField("Province",Province);
			form.AddField("City",City);
			form.AddField("County",County);
			form.AddField("KeyWord","外卖");
			WWW w1=new WWW(jiekou,form);
			yield return w1;
			
			// The reply is used only when there is no error and its text contains 200 anywhere;
			// otherwise the slots keep their current contents.
			if(w1.error==null&&w1.text.Contains("200")){
				
					string canshuo=w1.text;
			// This is the same HTML and entity cleanup as in sp_pj_jz, applied before JSON
			// parsing.
			canshuo=canshuo.Replace("<p>",string.Empty);
		
			canshuo=canshuo.Replace("<div>",string.Empty);
			
			canshuo=canshuo.Replace("&nbsp;"," ");
			
			canshuo=canshuo.Replace("</p>",string.Empty);
			
			canshuo=canshuo.Replace("</div>",string.Empty);
			
			canshuo=canshuo.Replace("<br />","\r");
			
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
				
				// The branches differ only in how many slots get data: with n items, slots 1 to
				// min(n,3) are filled and the rest get blank labels.
				if(jdItems.Count==0){
					a1.text=string.Empty;
					a2.text=string.Empty;
					a3.text=string.Empty;
				}
				else if(jdItems.Count==1){
					a2.text=string.Empty;
					a3.text=string.Empty;
					
					// With one item the loop runs once and fills slot 1.
					for(int i=0;i<jdItems.Count;i++){
						
					a1.text=(string)jdItems[i]["店名"];
						// Finding tuijian1 by name returns the first active object with that name,
						// which is tuijian1 itself only if the name is unique.
						dakai_tuijianshangjia cc=GameObject.Find(tuijian1.name).GetComponent<dakai_tuijianshangjia>();
							 cc.shangjiaID=(string)jdItems[i]["用户名"];
							cc.tu_name=(string)jdItems[i]["图片"];
						  cc.qisongjia=(string)jdItems[i]["起送价格"];
				    		 cc.sj_tel=(string)jdItems[i]["手机"];
				    		cc.quantianyingye=(string)jdItems[i]["全天营业"];
						// The message is sent after tu_name is set, so the download uses the new
						// image name.
						GameObject.Find(tuijian1.name).SendMessage("jiazaitupian");
						
					
					}
					
				}
				else if(jdItems.Count==2){
					a3.text=string.Empty;
					for(int i=0;i<jdItems.Count;i++){
						
						if(i==0){
							
							a1.text=(string)jdItems[i]["店名"];
							     dakai_tuijianshangjia cc=GameObject.Find(tuijian1.name).GetComponent<dakai_tuijianshangjia>();
							 cc.shangjiaID=(string)jdItems[i]["用户名"];
							cc.tu_name=(string)jdItems[i]["图片"];
						    cc.qisongjia=(string)jdItems[i]["起送价格"];
				    		 cc.sj_tel=(string)jdItems[i]["手机"];
				    			cc.quantianyingye=(string)jdItems[i]["全天营业"];
						GameObject.Find(tuijian1.name).SendMessage("jiazaitupian");
						
						}
						if(i==1){
							
							a2.text=(string)jdItems[i]["店名"];
							dakai_tuijianshangjia b=GameObject.Find(tuijian2.name).GetComponent<dakai_tuijianshangjia>();
							b.shangjiaID=(string)jdItems[i]["用户名"];
							b.tu_name=(string)jdItems[i]["图片"];
						   b.qisongjia=(string)jdItems[i]["起送价格"];
				    		 b.sj_tel=(string)jdItems[i]["手机"];
				    			b.quantianyingye=(string)jdItems[i]["全天营业"];
						GameObject.Find(tuijian2.name).SendMessage("jiazaitupian");
						
						}
					}
				}
				else if(jdItems.Count>=3){
					
					
					// Only i equal to 0, 1 and 2 act here; for example, five items fill all three
					// slots and items 3 and 4 are ignored.
					for(int i=0;i<jdItems.Count;i++){
						
						if(i==0){
							
							a1.text=(string)jdItems[0]["店名"];
							dakai_tuijianshangjia cc=GameObject.Find(tuijian1.name).GetComponent<dakai_tuijianshangjia>();
							 cc.shangjiaID=(string)jdItems[0]["用户名"];
							cc.tu_name=(string)jdItems[0]["图片"];
						    cc.qisongjia=(string)jdItems[0]["起送价格"];
				    		 cc.sj_tel=(string)jdItems[0]["手机"];
				    			cc.quantianyingye=(string)jdItems[0]["全天营业"];
						GameObject.Find(tuijian1.name).SendMessage("jiazaitupian");
						
						}
						if(i==1){
							
							a2.text=(string)jdItems[1]["店名"];
							dakai_tuijianshangjia b=GameObject.Find(tuijian2.name).GetComponent<dakai_tuijianshangjia>();
							b.shangjiaID=(string)jdItems[1]["用户名"];
							b.tu_name=(string)jdItems[1]["图片"];
						    b.qisongjia=(string)jdItems[1]["起送价格"];
				    		 b.sj_tel=(string)jdItems[1]["手机"];
				    			b.quantianyingye=(string)jdItems[1]["全天营业"];
						GameObject.Find(tuijian2.name).SendMessage("jiazaitupian");
						
						}
						
						if(i==2){
							
							a3.text=(string)jdItems[2]["店名"];
							dakai_tuijianshangjia c=GameObject.Find(tuijian3.name).GetComponent<dakai_tuijianshangjia>();
							c.shangjiaID=(string)jdItems[2]["用户名"];
							c.tu_name=(string)jdItems[2]["图片"];
						    c.qisongjia=(string)jdItems[2]["起送价格"];
				    		 c.sj_tel=(string)jdItems[2]["手机"];
				    			c.quantianyingye=(string)jdItems[2]["全天营业"];
						GameObject.Find(tuijian3.name).SendMessage("jiazaitupian");
						}
					}
				}
				
				
				
				
			
			}
	}
}
