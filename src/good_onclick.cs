/*
 * One product tile in the goods grid. It holds the fields jz_goodslist fills from the server and
 * loads its picture from goodspics plus pic_url. On click it forwards every field to
 * goodslist_detail and sends it chuandi. sfjzcg is a retry flag: while it is set and the tile's
 * pic texture is still empty, Update starts one more load.
 */
using UnityEngine;
using System.Collections;

public class good_onclick : MonoBehaviour {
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
	public bool sfjzcg;	
	void Update () {
		// A texture that is already present clears the flag; otherwise a set flag starts exactly
		// one load and is then cleared, so another retry waits until meiyoutujz sets it again.
		UITexture dt=GameObject.Find(gameObject.name+"/pic").GetComponent<UITexture>();		
		if(dt.mainTexture!=null){
			sfjzcg=false;
		}else if(sfjzcg){
			StartCoroutine(jz_pic());
			sfjzcg=false; 		
		}
	}
	void OnClick(){
		goodslist_detail chuancan=GameObject.Find("dao_goodsdetail").GetComponent<goodslist_detail>();
		chuancan.goodid=goodid;
		chuancan.shopid=shopid;
		chuancan.classid=classid;
		chuancan.good_name=good_name;
		chuancan.good_price=good_price;
		chuancan.shop_transform_price=shop_transform_price;
		chuancan.had_purch=had_purch;
		chuancan.pic_url=pic_url;
		chuancan.tixing=tixing;
		chuancan.jianjie=jianjie;	
		GameObject.Find("dao_goodsdetail").SendMessage("chuandi");
	}
	IEnumerator jz_pic(){
		UITexture jztupian=GameObject.Find(gameObject.name+"/pic").GetComponent<UITexture>();
		dizhi url=new dizhi();
		WWW wq=new WWW(url.goodspics+pic_url);		                                                                                   
		yield return wq;
		if(wq.error==null){
			jztupian.mainTexture=wq.texture;						
		}					
	}
}
