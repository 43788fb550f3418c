/*
 * One product row: holds its product fields, loads its picture when asked, and on click forwards
 * everything to dao_chanpinxiangqing to open the detail page.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class goods_item : MonoBehaviour {

public string goodid;
public string shopid;
public string classid;
public string good_name;
public string good_price;
public string shop_transform_price;
public string had_purch;
public string pic_url;
public string tixing;
public string jianjie;
public bool sfjzcg;
	void Start () {
	
	}
	
	void Update () {
		// Polled every frame. A download starts only when the picture is still empty and sfjzcg
		// has been raised, and the flag drops at once, so each raise starts one request.
		UITexture pic=GameObject.Find(gameObject.name+"/pic").GetComponent<UITexture>();
		if(pic.mainTexture!=null)
			{
			sfjzcg=false;
			}else
			{
				if(sfjzcg==true)
			{
				StartCoroutine(jz_pic());
			sfjzcg=false;
			}
			}
	}

	void OnClick ()
	{
	dao_chanpinxiangqing fllx=GameObject.Find("to_goodsdetail").GetComponent<dao_chanpinxiangqing>();
		fllx.goodid=goodid;
		fllx.shopid=shopid;
		fllx.classid=classid;
	fllx.good_name=good_name;	
	fllx.good_price=good_price;
	fllx.shop_transform_price=shop_transform_price;
	fllx.had_purch=had_purch;
	fllx.pic_url=pic_url;
	fllx.tixing=tixing;	
	fllx.jianjie=jianjie;
	
	GameObject.Find("to_goodsdetail").SendMessage("todetaile_page");
	}
	IEnumerator jz_pic()
	{
		scgood_duixiang jsdx=GameObject.Find(gameObject.name+"/duixiang").GetComponent<scgood_duixiang>();
		jsdx.count=0;
		UITexture aaa=GameObject.Find(gameObject.name+"/pic").GetComponent<UITexture>();
	
		dizhi url=new dizhi();
		
		// The image URL is the goodspics base from dizhi plus pic_url. On error the texture stays
		// empty, and Update tries again only if sfjzcg is raised again.
		WWW wq=new WWW(url.goodspics+pic_url);
		yield return wq;
		if(wq.error==null)
			{
				aaa.mainTexture=wq.texture;
					}
				
		
	}
}
