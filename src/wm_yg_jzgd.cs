/*
 * Loads the next page of the user's orders when the load-more button sends user_yg_jzgd, and
 * appends them to UIGrid_useryigou. Page and count persist between calls, and wmjz_psz and
 * wmjz_ywc reset them when the status filter changes. Each reply has its HTML tags and entities
 * cleaned, is parsed with LitJson, and each MerList entry becomes an ygwm_dd row whose wmygdd_item
 * carries the order number. A page of exactly 20 entries ends with a fresh load-more button below
 * the rows.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class wm_yg_jzgd : MonoBehaviour {
string username;
public UIGrid grid;
public string zhuangtai;
 /// <summary>
 /// The first request from this component asks for page 2, and each request moves it on by one.
 /// </summary>
 public int Page=2;
 /// <summary>
 /// Rows are named "item"+count, and count keeps growing across pages so row names in this list
 /// stay distinct.
 /// </summary>
 public int count=16;

 // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator user_yg_jzgd()
	{
	Person_Msg renxinxi=GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
	       username=string.Empty;       
		   username=renxinxi.username;
	       dizhi url =new dizhi();  
		    WWWForm form=new WWWForm();
		    form.AddField("Key",url.key_jiekou); 
		    form.AddField("Type","UserOrderlList"); 
			form.AddField("Iso",0);
            // The same zhuangtai value later decides which of the two status texts each row shows.
            form.AddField("Stic",zhuangtai);						
            form.AddField("Uid",username); 
            form.AddField("Field","订单ID");						
            form.AddField("OrderType","desc"); 
            form.AddField("Page",Page);			
            form.AddField("PageSize","20");
            // Page moves forward before the reply arrives; a network failure steps it back below.
            Page++;		
		    WWW w1=new WWW(url.jiekou,form);
			
			yield return w1;
			// Removes the old load-more button so that each page has at most one, at the bottom; on a
			// network failure it stays, so the page can be asked again.
			GameObject haizai=GameObject.Find("ygwm_jzgd");
			if(haizai!=null&&w1.error==null)
			{
			Destroy(haizai);
			}
			   if(w1.error==null){
		  if(w1.text.Contains("200")){
		  // Tags are stripped and entities mapped before parsing. &amp; is handled after the other
		  // entities, so "&amp;hellip;" ends up as "&hellip;" rather than an ellipsis. Some
		  // punctuation is turned into NGUI bold, subscript or superscript markup.
		  string canshuo=w1.text;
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
          JsonData jd = JsonMapper.ToObject(canshuo);
          JsonData jdItems=jd["MerList"];
          // Rows are built only when the page holds 1 to 20 entries.
          if(jdItems.Count<=20 && jdItems.Count>0){
          for(int i=0;i<jdItems.Count;i++){   
         
          GameObject o=(GameObject)Instantiate(Resources.Load("waimai/ygwm_dd"));            
          o.name="item"+count;
          o.transform.parent=GameObject.Find("UIGrid_useryigou").transform;
          GameObject item=GameObject.Find(o.name);
		  UILabel sj_name=GameObject.Find(o.name+"/sj_name").GetComponent<UILabel>();
		  sj_name.text=jdItems[i]["商家店名"].ToString();
		  UILabel qfh=GameObject.Find(o.name+"/qfh").GetComponent<UILabel>();
		  // A value shorter than two characters, including an empty one, shows a fixed placeholder
		  // text instead of the number.
		  if(jdItems[i]["签封号"].ToString().Length<2){
		  qfh.text="签封号:未签封";
		  }
		  else
		  {
		  qfh.text="签封号:"+jdItems[i]["签封号"].ToString();
		  }
		  UILabel price=GameObject.Find(o.name+"/price").GetComponent<UILabel>();
		  price.text="￥："+jdItems[i]["合计"].ToString();
		  UILabel zt=GameObject.Find(o.name+"/zt").GetComponent<UILabel>();
		 if(zhuangtai.Trim()!="2"){
		 zt.text="正在配送"; 
		 }
		 else{
		  zt.text="已送达";
		  }
 wmygdd_item fourone=GameObject.Find(o.name).GetComponent<wmygdd_item>();
 fourone.ordernumb=jdItems[i]["订单编号"].ToString();		  
		  // The row starts far off at (1000, 10000); repositionNow makes the UIGrid place it with
		  // the others on its next update.
		  item.transform.localPosition=new Vector3(1000f,10000f,0);            
          item.transform.localScale=new Vector3(1f,1f,1f);
          count++;
          grid.repositionNow=true;
		 
          }
          }
		   // Exactly 20 entries means more may follow, so a new button is added. Fewer than 20
		   // ends the list with no button, since the old one was already destroyed.
		   if(jdItems.Count>=20){
		  // The wait lets Unity's deferred Destroy of the old button finish, so childCount below
		  // no longer includes it.
		  yield return new WaitForSeconds(0.02f);
		  GameObject jzgd=(GameObject)Instantiate(Resources.Load("waimai/ygwm_jzgd"));            
          jzgd.name="ygwm_jzgd";
          jzgd.transform.parent=GameObject.Find("UIGrid_useryigou").transform;
		  GameObject tg_jzgd=GameObject.Find(jzgd.name);
		  //得到子元素个数
		  GameObject sp_list=GameObject.Find("UIGrid_useryigou");
          int zishu=sp_list.transform.childCount;
		  // Example: with zishu = 21, y = -((21-2)*182+136) = -(3458+136) = -3594.
		  int y=-((zishu-2)*182+136);
		  tg_jzgd.transform.localScale=new Vector3(1f,1f,1f);
		  tg_jzgd.transform.localPosition=new Vector3(0f,y,0f);
		  }
		  else if(jdItems.Count==0)
		  {
		  Debug.Log("wugengduo");
		  }

		  }
		  else{
		  // A reply without "200" still leaves Page advanced, and the old button is already
		  // destroyed.
		  Debug.Log(w1.text);
		  Debug.Log("weizhicuowu");
		  }
		  }
		else{
		Page--;
		Debug.Log("wangluocuowu");
		}
	}
}
