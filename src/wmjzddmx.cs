/*
 * Loads the lines of one order, identified by numb, into UIGrid_wmddmx. jzmx shows zzjz, resets
 * the scroll panel, destroys the existing rows, posts a UserOrderDetailList request, then cleans
 * the reply's HTML and builds one ygwm_sp row per MerList entry. Each row's wm_yg_dianji receives
 * zhuangtai and the entry's 明细ID as pingjiaID; dao_shanchu later reads that id and the row name
 * for deletion.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class wmjzddmx : MonoBehaviour
{      
	public UIPanel xilaliebiao;
	public UIGrid grid;
	public string zhuangtai;
	public string numb; 
	public GameObject zzjz;
	/// <summary>
	/// Reset to 1 on every load, so rows are named item1, item2 and so on.
	/// </summary>
	int count=1;
	// Use this for initialization
	void Start () {
	
	}
	IEnumerator jzmx()
	{
	    zzjz.SetActive(true);
       // The panel's clip offset and position go back to the same fixed values on every load.
       xilaliebiao.clipOffset=new Vector2(0f,-83.29001f);
       xilaliebiao.gameObject.transform.localPosition=new Vector3(0f,83.00003f,0f);
	   GameObject sp_list=GameObject.Find("UIGrid_wmddmx");
       if(sp_list.transform.childCount>0){
       // Destroy is deferred to the end of the frame, so every child is visited before childCount
       // drops.
       for(int i=0;i<sp_list.transform.childCount;i++){
          GameObject go=sp_list.transform.GetChild(i).gameObject;
          Destroy(go);
          }		   
  }
		    dizhi url =new dizhi();  
		    WWWForm form=new WWWForm();   
		    form.AddField("Key",url.key_jiekou); 
		    form.AddField("Type","UserOrderDetailList");
			 Debug.Log(numb);
			  form.AddField("Gid",numb);
		    WWW w1=new WWW(url.jiekou,form);
       yield return w1;
	    // zzjz is hidden as soon as the reply arrives, whether or not it succeeded. A network
	    // error logs nothing and leaves the list empty.
	    zzjz.SetActive(false);
	    if(w1.error==null){
		  if(w1.text.Contains("200")){
		  string canshuo=w1.text;
		  canshuo=canshuo.Replace("<p>",string.Empty);	
		  canshuo=canshuo.Replace("<div>",string.Empty);	
		  canshuo=canshuo.Replace("&nbsp;"," ");	
		  canshuo=canshuo.Replace("</p>",string.Empty);	
		  canshuo=canshuo.Replace("</div>",string.Empty);
		  // The break tag is matched here as "<br />" with a space, unlike the order list.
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
          JsonData jd = JsonMapper.ToObject(canshuo);
          JsonData jdItems=jd["MerList"];
          // Only 1 to 15 entries produce rows; any other count leaves the emptied list as it is.
          if(jdItems.Count<=15 && jdItems.Count>0){
		  count=1;
          for(int i=0;i<jdItems.Count;i++){		  
          GameObject o=(GameObject)Instantiate(Resources.Load("waimai/ygwm_sp"));            
          o.name="item"+count;
          o.transform.parent=GameObject.Find("UIGrid_wmddmx").transform;
          GameObject item=GameObject.Find(o.name);
		  UILabel sp_name=GameObject.Find(o.name+"/sp_name").GetComponent<UILabel>();
		  sp_name.text=jdItems[i]["商品名称"].ToString();
		  UILabel ys=GameObject.Find(o.name+"/ys").GetComponent<UILabel>();
		  UILabel qfh=GameObject.Find(o.name+"/price").GetComponent<UILabel>();
		  qfh.text="￥："+jdItems[i]["单价"].ToString();
		  UILabel zt=GameObject.Find(o.name+"/pinglun").GetComponent<UILabel>();
		  // A trimmed status of "2" picks the second text; any other value picks the first.
		  if(zhuangtai.Trim()!="2"){
		 zt.text="正在配送"; 
		 }
		 else{
		  zt.text="已送达";
		  }
	wm_yg_dianji chuancan=GameObject.Find(o.name).GetComponent<wm_yg_dianji>();
	chuancan.zhuangtai=zhuangtai;
	chuancan.pingjiaID=jdItems[i]["明细ID"].ToString();		  
		  // The row starts off at (1000, 10000) until the grid's flagged reposition places it.
		  item.transform.localPosition=new Vector3(1000f,10000f,0);            
          item.transform.localScale=new Vector3(1f,1f,1f);
          count++;
          grid.repositionNow=true;}
	
          }

		  }
		   else{
		  Debug.Log("weizhicuowu");
		  }
		  }
	}
	// Update is called once per frame
	void Update () {
	
	}
}
