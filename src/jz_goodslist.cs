/*
 * Loads the first page of goods into the UIGrid_goods grid. A caller sets flname and paixu and
 * sends jiazai, which cancels any running load and starts fljz. fljz resets the jzgd_goods pager,
 * clears the grid, posts a search with region and sort order, cleans the reply into parseable JSON
 * and creates one good tile per result. A full page of 15 also gets a load-more element at the
 * end. meiyoutujz lets tiles whose picture is missing retry on their next Update.
 */
using UnityEngine;
using System.Collections;
using LitJson;


public class jz_goodslist : MonoBehaviour {
	public int dflid;
	public int xxfl_id;
	public string flname;
	public string paixu;
	public UIGrid grid;
	public UILabel tishi;
	public GameObject xzpx;
	private int count=1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
	}
	void jiazai(){
		// Stopping first keeps two overlapping loads from both filling the grid.
		StopAllCoroutines();
		StartCoroutine(fljz());
	}
	IEnumerator fljz()
	{
		xzpx.SetActive(false);
		tishi.gameObject.SetActive(false);
		jzgd_goodslist jzgd_sp=GameObject.Find("jzgd_goods").GetComponent<jzgd_goodslist>();
		// Gives the pager on jzgd_goods a fresh state (page 1, count 16) and the same search and
		// sort, so its later loads follow this query.
		jzgd_sp.page=1;
		jzgd_sp.count=16;
		jzgd_sp.flname=flname;
		jzgd_sp.paixu=paixu;
		GameObject sp_list=GameObject.Find("UIGrid_goods");		
		if(sp_list.transform.childCount>0){
			// Destroy takes effect at frame end, so childCount stays fixed during the loop and
			// indexing by i reaches every old child.
			for(int i=0;i<sp_list.transform.childCount;i++){
				GameObject go=sp_list.transform.GetChild(i).gameObject;		
				Destroy(go);
			}
		}
		
		diqu_xinxi address=GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();		
		dizhi url=new dizhi();
		WWWForm form=new WWWForm();
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","GoodsList");
		Debug.Log(flname);
		form.AddField("Search",flname);
		// paixu picks the sort: "js" is price ascending, "jj" price descending, "xl" sold count
		// descending, and anything else title ascending.
		if(paixu=="js"){
			form.AddField("Field","价格");
			form.AddField("OrderType","asc");
		}else if(paixu=="jj"){			
			form.AddField("Field","价格");
			form.AddField("OrderType","Desc");
		}else if(paixu=="xl"){
			form.AddField("Field","已售");
			form.AddField("OrderType","Desc");
		}else{
			form.AddField("Field","标题");
			form.AddField("OrderType","asc");
		}		
		form.AddField("Province",address.sheng);
		form.AddField("City",address.shi);
		form.AddField("County",address.xian);
		form.AddField("Page",1);
		form.AddField("PageSize",15);
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
		Debug.Log(wq.text);		
		if(wq.error==null){
			// Success is judged only by "200" appearing somewhere in the reply text.
			if((wq.text).Contains("200")){
				string canshuo=wq.text;
				// Strips HTML tags and entities from the text fields before parsing, and wraps
				// some punctuation in NGUI BBCode so labels draw it as bold subscript or
				// superscript.
				canshuo=canshuo.Replace("<p>",string.Empty);
				canshuo=canshuo.Replace("<div>",string.Empty);
				canshuo=canshuo.Replace("&nbsp;"," ");
                canshuo = canshuo.Replace("</p>", string.Empty);
                canshuo = canshuo.Replace("</div>", string.Empty);
                canshuo = canshuo.Replace("<br/>", "\r");
                canshuo = canshuo.Replace("&hellip;", "…");
                canshuo = canshuo.Replace("&amp;", "&");
                canshuo = canshuo.Replace("&mdash;", "-");
                canshuo = canshuo.Replace("&ldquo;", "“");
                canshuo = canshuo.Replace("&rdquo;","”");
                canshuo = canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
                canshuo = canshuo.Replace("、", " [b][sub].[/sub][/b] ");
                canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
                canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");

				JsonData jd=JsonMapper.ToObject(canshuo);
				JsonData jdItems=jd["MerList"];
				// One to 15 results build tiles, zero shows the empty hint, and more than 15
				// builds nothing; the request asks for 15 per page.
				if(jdItems.Count<=15&&jdItems.Count>0){
					count=1;				
					for(int i=0;i<jdItems.Count;i++){
						GameObject o=(GameObject)Instantiate(Resources.Load("shangcheng/good"));
						// Tiles are named item1, item2 and so on and are looked up again by that
						// name, so the names must be unique in the scene while loading.
						o.name="item"+count;				
						o.transform.parent=GameObject.Find("UIGrid_goods").transform;
						GameObject item=GameObject.Find(o.name);
						UILabel price=GameObject.Find(o.name+"/price").GetComponent<UILabel>();
						price.text="￥："+(string)jdItems[i]["价格"];					
						UILabel name=GameObject.Find(o.name+"/name").GetComponent<UILabel>();
						name.text=(string)jdItems[i]["标题"];
						UILabel yunfei=GameObject.Find(o.name+"/yunfei").GetComponent<UILabel>();
						yunfei.text=string.Empty;
						UILabel yigou=GameObject.Find(o.name+"/Label").GetComponent<UILabel>();
						if((string)jdItems[i]["已售"]==string.Empty){
							yigou.text="已售："+0;
						}else{
							yigou.text="已售："+(string)jdItems[i]["已售"];
						}
						
						good_onclick chuancan=GameObject.Find(o.name).GetComponent<good_onclick>();
						chuancan.goodid=(string)jdItems[i]["产品ID"];
						chuancan.shopid=(string)jdItems[i]["商家用户名"];
						chuancan.classid=(string)jdItems[i]["分类ID"];
						chuancan.good_price=(string)jdItems[i]["价格"];
						chuancan.good_name=(string)jdItems[i]["标题"];						
						chuancan.shop_transform_price=(string)jdItems[i]["配送费"];
						chuancan.pic_url=(string)jdItems[i]["图片"];
						// had_purch is a fixed text here, not a value from the reply.
						chuancan.had_purch="15ren";
						chuancan.tixing=(string)jdItems[i]["消费提醒"];
						chuancan.jianjie=(string)jdItems[i]["简介"];
						// Parked far off screen until the grid repositions it.
						item.transform.localPosition=new Vector3(1000f,10000f,0f);	
						item.transform.localScale=new Vector3(1f,1f,1f);												
						count++;
						grid.repositionNow=true;
						// Starts the picture load on the new tile right away instead of waiting
						// for the retry flag.
						GameObject.Find(o.name).SendMessage("jz_pic");
					}
				}else if(jdItems.Count==0){
					tishi.gameObject.SetActive(true);
					tishi.text="暂无信息";
				}
				// Exactly 15 results means more may exist, so a load-more element is appended
				// after a short wait.
				if(jdItems.Count==15){
					yield return new WaitForSeconds(0.01f);
					GameObject jzgd=(GameObject)Instantiate(Resources.Load("shangcheng/jzgd_goods"));
					jzgd.name="sj_jzgd";
					jzgd.transform.parent=GameObject.Find("UIGrid_goods").transform;
					GameObject zc_jzgd=GameObject.Find(jzgd.name);
					int zishu=sp_list.transform.childCount;
					// Places the element below the last tile: with 15 tiles plus this element
					// childCount is 16, so y = -(16-2)*182-135 = -2683.
					int y=-(zishu-2)*182-135;
					zc_jzgd.transform.localScale=new Vector3(1f,1f,1f);
					zc_jzgd.transform.localPosition=new Vector3(0f,y,0f);
				}

				
			}else{
				tishi.gameObject.SetActive(true);
				tishi.text="网络错误，请检查网络";
			}
		}else{
			tishi.gameObject.SetActive(true);
			tishi.text="网络错误，请检查网络";
		}
	}
	void meiyoutujz(){
		StopAllCoroutines();
		// Cancels any load in progress, then sets sfjzcg on every tile so each one still lacking a
		// texture reloads its picture on its next Update.
		good_onclick[] jz_pic=GameObject.Find("UIGrid_goods").GetComponentsInChildren<good_onclick>();
		foreach(good_onclick aa in jz_pic){
			aa.sfjzcg=true;			
		}
	}
}
