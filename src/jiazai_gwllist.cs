/*
 * Builds the order confirmation screen from the JSON that jiesuanshopgoods hands over. jz_list
 * resets the payment choice and contact fields and clears the old rows. It then adds one row per
 * ordered good and, when the goods total is below the shop's minimum order, an extra delivery-fee
 * row. The caller sets shangjiaqsj, shangjia_peisong and shop_tel before it sends jz_list.
 */
using UnityEngine;
using System.Collections ;
using LitJson;

using System.Collections.Generic;
using System.Security.Cryptography;

public class jiazai_gwllist: MonoBehaviour {
public string shop_tel;
	public string json;
	public string shangjia_peisong;
	public string shop_uname;
	public string shangjiaqsj;
	public UIPanel xilaliebiao;
	public UIGrid grid;

	int  jis;
	/// <summary>
	/// This UILabel field hides the inherited object name, so this.name below refers to the label.
	/// </summary>
	public UILabel name;
	public UILabel tel;
	public UILabel address;
	public dk_gwcxz xinxi;
	public UILabel sjr;
	float zongjia=0;
	public GameObject bohaogn;
	public UISprite hdfk;
	public UISprite zfbzf;
	public UISprite wxzf;
	public gwclist_tijiao zffs;

	void Start () {
	
	}
	
	IEnumerator  jz_list()
	{
		hdfk.color=new Color(150.0f/255.0f, 150.0f/255.0f, 150.0f/255.0f  );
		wxzf.color=new Color(150.0f/255.0f, 150.0f/255.0f, 150.0f/255.0f  );
		zfbzf.color=new Color(150.0f/255.0f, 150.0f/255.0f, 150.0f/255.0f  );
		// Clears the chosen payment method and greys all three payment icons, so a method has to
		// be picked again.
		zffs.zffs=string.Empty;
		bohaogn.SetActive(true);
		zongjia=0;
		this.name.text=string.Empty;
		tel.text=string.Empty;
		address.text="点击添加用户信息";
		sjr.text=string.Empty;
		xinxi.name=string.Empty;
		xinxi.tel=string.Empty;
		xinxi.address=string.Empty;
		
		Debug.Log(json);
		//尺寸大小
		xilaliebiao.clipOffset=new Vector2(0,-2.840027F);
		xilaliebiao.transform.localPosition=new Vector3(0f,-114f,0f);
		GameObject sp_list=GameObject.Find("UIGrid_ordercar");
		if(sp_list.transform.childCount>0)
			{
				// Destroy takes effect at the end of the frame, so childCount stays fixed during
				// the loop and every old row is removed. The 0.2 s wait lets them go before new
				// rows with the same names are looked up by name.
				for(int i=0;i<sp_list.transform.childCount;i++)
				{
					GameObject go=sp_list.transform.GetChild(i).gameObject;
					Destroy(go);
				}
			}
		yield return new WaitForSeconds(0.2f);
		
		JsonData jd=JsonMapper.ToObject(json);
		JsonData jdItems=jd["OrderList"];
		jis=1;
		
		for(int i=0;i<jdItems.Count;i++)
		{
			GameObject o = (GameObject)Instantiate(	Resources.Load("shangcheng/newsc/scgwl_item"));
			o.name="gwc_order"+jis;
			o.transform.parent=GameObject.Find("UIGrid_ordercar").transform;
			GameObject item=GameObject.Find(o.name);
			UILabel name=GameObject.Find(o.name+"/name").GetComponent<UILabel>();
			name.text=(string)jdItems[i]["goodname"];
			UILabel price=GameObject.Find(o.name+"/price").GetComponent<UILabel>();
			price.text="￥："+(string)jdItems[i]["singleprice"];
			UILabel count=GameObject.Find(o.name+"/count").GetComponent<UILabel>();
			count.text="x "+jdItems[i]["goodcount"].ToString();
			gwxlist_item aaa=GameObject.Find(o.name).GetComponent<gwxlist_item>();
			aaa.good_Name=(string)jdItems[i]["goodname"];
			aaa.goodcount=(string)jdItems[i]["goodcount"].ToString();
			aaa.goodId=(string)jdItems[i]["goodid"];
			aaa.goodprice=(string)jdItems[i]["singleprice"];
			// Rows are parked far off-screen until grid.repositionNow lays them out.
			item.transform.localPosition=new Vector3(1000f,10000f,0.0f);
			item.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
			jis++;
			
			grid.repositionNow=true;
			// Example: goods of 2 x 5.5 and 1 x 3 give zongjia 14. With shangjiaqsj "20" the fee
			// row is added, but the fee itself is not added to zongjia.
			zongjia=zongjia+float.Parse(jdItems[i]["singleprice"].ToString())*int.Parse(jdItems[i]["goodcount"].ToString());
		}
		if(zongjia<float.Parse(shangjiaqsj))
		{
			GameObject o = (GameObject)Instantiate(	Resources.Load("shangcheng/newsc/scgwl_item"));
			o.name="gwc_order"+jis;
			o.transform.parent=GameObject.Find("UIGrid_ordercar").transform;
			GameObject item=GameObject.Find(o.name);
			UILabel name=GameObject.Find(o.name+"/name").GetComponent<UILabel>();
			name.text="配送费";
			UILabel price=GameObject.Find(o.name+"/price").GetComponent<UILabel>();
			price.text="￥："+shangjia_peisong;
			UILabel count=GameObject.Find(o.name+"/count").GetComponent<UILabel>();
			count.text="x  1";
			item.transform.localPosition=new Vector3(1000f,10000f,0.0f);
			item.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
			jis++;
			
			grid.repositionNow=true;
		}
	
	
	}
	void Update () {
	
	}
}
