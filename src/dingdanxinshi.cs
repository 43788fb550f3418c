/*
 * Order form for a single good. Callers fill the public good fields and then send xinshi, which
 * clears the buyer inputs, shows name, price and fee, sets the quantity to 1, computes the total
 * and loads the picture. The quantity buttons and the submit button read good_price and
 * shop_transform_price back from this component.
 */
using UnityEngine;
using System.Collections;

public class dingdanxinshi : MonoBehaviour {
	public string goodid=null;
	public string shopid=null;
	public string classid=null;
	public string good_name=null;
	public string good_price=null;
	public string shop_transform_price=null;
	public string had_purch=null;
	public string pic_url=null;
	public string tixing=null;
	public string jianjie=null;	
	public UILabel sp_name;
	public UILabel sp_price;
	public UILabel count;
	public UILabel peisongf;
	public UIInput u_name;
	public UIInput u_tel;
	public UIInput u_address;
	public UIInput u_beizhu;
	public UILabel js_count;
	public UILabel zj;
	public UITexture tu_pic;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void xinshi(){
		tu_pic.mainTexture=null;
		u_name.value=string.Empty;
		u_tel.value=string.Empty;
		u_address.value=string.Empty;
		u_beizhu.value=string.Empty;
		sp_name.text=good_name;
		sp_price.text="￥："+good_price;
		count.text="x 1";
		peisongf.text="配送费："+shop_transform_price;
		js_count.text="1";
		int counts=int.Parse(js_count.text.Trim());
		// An empty fee becomes "0" and is stored back, so later parses here and in the quantity
		// and submit scripts get a number; the fee label set above still shows the raw value.
		if(shop_transform_price.Trim()==string.Empty){
			shop_transform_price="0";
		}
		// Example: price "12.5", fee "3" and count 1 give 1*12.5+3 = 15.5.
		float zongjj=counts*float.Parse(good_price.Trim())+float.Parse(shop_transform_price.ToString());
		zj.text="合计：￥ "+zongjj.ToString();
		StartCoroutine(jztupian());
		
	}
	IEnumerator jztupian()
	{
		dizhi url=new dizhi();
		// The picture address is the dizhi goodspics prefix plus pic_url; on error the texture
		// stays null.
		WWW wq=new WWW(url.goodspics+pic_url);		
		yield return wq;
		if(wq.error==null){
			tu_pic.mainTexture=wq.texture;						
		}							
	}
	
}
