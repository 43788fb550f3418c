/*
 * Fills the review page for one item. jiazaitu downloads the tu_url picture into zhutu.
 * jiazai_pj_list posts a query for up to 30 reviews of sp_ID, sorted descending on 评论时间, and
 * builds one sp_pj_wami row per review under wm_sppj_UIGrid. Callers set both fields first;
 * wupingjia shows on an empty list.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class sp_pj_jz : MonoBehaviour {
	
	public string tu_url;
	public UITexture zhutu;
	
	public string sp_ID;
	public UIGrid grid;
	public UIPanel ScrowView;
	public GameObject scrowview;
	//无评价
	public GameObject wupingjia;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		
		IEnumerator jiazaitu(){
		// The old picture is cleared so a previous item's image never shows during loading or
		// after an error.
		zhutu.mainTexture=null;
			
		dizhi url=new dizhi();
		WWW wt=new WWW(url.tu_jiekou+tu_url);
		yield return wt;
		if(wt.error==null){
			
			zhutu.mainTexture=wt.texture;
			
	          }
		else{
			
			
			Debug.Log("meiyoutu");
		}
		}
	IEnumerator jiazai_pj_list(){
		
		
		// The scroll view is reset to its top before new rows arrive; position and clip offset
		// shift equally in opposite directions.
		scrowview.transform.localPosition=new Vector3(0,-6.894409f,0);
		ScrowView.clipOffset=new Vector2(0,6.894409f);
		
		dizhi url=new dizhi();
		
		WWWForm form=new WWWForm();
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","DiscussDetail");
		form.AddField("MesId",sp_ID);
		form.AddField("Field","评论时间");
		form.AddField("OrderType","Desc");
		form.AddField("Page","1");
		form.AddField("PageSize","30");
		WWW w1=new WWW(url.jiekou,form);
		yield return w1;
		
		Debug.Log(w1.text);
		string canshuo = w1.text;
		
					// The reply is cleaned before JSON parsing: HTML tags are dropped, entities
					// become plain characters, and some punctuation is wrapped in bold sub- or
					// superscript label markup.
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
		
		if(w1.error==null){
			JsonData jd=JsonMapper.ToObject(canshuo);
				JsonData jdItems=jd["DiscussMsg"];
			// count names the rows item1, item2 and so on, so each can be found again by name.
			int count=1;
				if(jdItems.Count==0){
					wupingjia.SetActive(true);
				}
				else{
					wupingjia.SetActive(false);
				for(int i=0;i<jdItems.Count;i++){
				GameObject o=(GameObject)Instantiate(Resources.Load("sp_pj_wami"));
					
				o.name="item"+count;
				o.transform.parent=GameObject.Find("wm_sppj_UIGrid").transform;
		
				GameObject item=GameObject.Find(o.name);
				// Rows start far off screen, and setting grid.repositionNow lets the UIGrid place
				// them.
				item.transform.localPosition=new Vector3(1000,10000,0);
				item.transform.localScale=new Vector3(1,1,1);
				count++;
				
				string yue_pingjia=(string)jdItems[i]["评价等级"];
				// A blank rating shows five empty stars; otherwise the integer part picks the
				// filled count, e.g. 3.5 gives ★★★☆☆, and values under 1 keep the raw text.
				if(yue_pingjia==string.Empty){
							yue_pingjia="☆☆☆☆☆";
						}
				else if(float.Parse(yue_pingjia)>=1.0f&&float.Parse(yue_pingjia)<2.0f){
					yue_pingjia="★☆☆☆☆";
					}
				
				else if(float.Parse(yue_pingjia)>=2.0f&&float.Parse(yue_pingjia)<3.0f){
					yue_pingjia="★★☆☆☆";
					}
				
				else if(float.Parse(yue_pingjia)>=3.0f&&float.Parse(yue_pingjia)<4.0f){
					yue_pingjia="★★★☆☆";
					}
			
				else if(float.Parse(yue_pingjia)>=4.0f&&float.Parse(yue_pingjia)<5.0f){
					yue_pingjia="★★★★☆";
					}
			
				else if(float.Parse(yue_pingjia)>=5.0f){
					yue_pingjia="★★★★★";
					}
				
				
				UILabel pingjia=GameObject.Find(o.name+"/pj").GetComponent<UILabel>();
				
				pingjia.text=yue_pingjia;
					
				
				UILabel yonhuming=GameObject.Find(o.name+"/username").GetComponent<UILabel>();
		     	
				string username=(string)jdItems[i]["用户名"];
					char[] str=username.ToCharArray();
				// The user name is masked to its first and last characters, e.g. abcdef becomes
				// a*****f.
				yonhuming.text=str[0]+"*****"+str[str.Length-1];
				
				UILabel shijian=GameObject.Find(o.name+"/time").GetComponent<UILabel>();
				shijian.text=(string)jdItems[i]["评论时间"];
					
				UILabel neirong=GameObject.Find(o.name+"/pj_content").GetComponent<UILabel>();
					if(jdItems[i]["内容"].ToString().Trim()==string.Empty){
						neirong.text="无";
					}
					else{
						neirong.text=(string)jdItems[i]["内容"];
					}
				
				
					grid.repositionNow=true;
				}
				
				
				
				}
				
			}
		
		
		Debug.Log("jiazaipingjia");
	}
}
