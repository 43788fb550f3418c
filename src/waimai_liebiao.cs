/*
 * Holds one product row's id, description and image path. A click copies the row's price, name and
 * rating label text, plus these fields, into sp_pingjia on dianjisp_pj and sends it dao_pingjia.
 * nrjiazai downloads the image from dizhi.tu_jiekou plus pic_Url into the row's UItex texture.
 */
using UnityEngine;
using System.Collections;

public class waimai_liebiao : MonoBehaviour {
	
	public string sp_Id;
	public string jianjie;
	public string pic_Url;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick(){
	sp_pingjia sp_pj = GameObject.Find ("dianjisp_pj").GetComponent<sp_pingjia> ();
	UILabel sp_jiage = GameObject.Find (gameObject.name + "/price_button/price").GetComponent<UILabel> ();
	UILabel sp_mingcheng = GameObject.Find (gameObject.name + "/sp_name").GetComponent<UILabel> ();
	UILabel sp_pingjiafen = GameObject.Find (gameObject.name + "/pj").GetComponent<UILabel> ();

	sp_pj.sp_price = sp_jiage.text;
	sp_pj.sp_Name = sp_mingcheng.text;
	sp_pj.sp_pingjiafen = sp_pingjiafen.text;
	sp_pj.sp_jianjie = jianjie;
	sp_pj.spID = sp_Id;
	sp_pj.sp_pic=pic_Url;
	GameObject.Find ("dianjisp_pj").SendMessage ("dao_pingjia");
			
	}
	
	IEnumerator nrjiazai(){
		dizhi url=new dizhi();
		WWW wt=new WWW(url.tu_jiekou+pic_Url);
		yield return wt;
		// On a failed download the texture is left as it was.
		if(wt.error==null){
			UITexture tex=GameObject.Find(gameObject.name+"/UItex").GetComponent<UITexture>();
			tex.mainTexture=wt.texture;
			
		}
	}
}
