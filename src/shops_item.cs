/*
 * Holds one shop row's data, which sc_jzshop fills. A tap copies that data into to_shopgoods and
 * then sends togoodslist, and loadig_pic fills the row's UItex with the shop picture.
 */
using UnityEngine;
using System.Collections;

public class shops_item : MonoBehaviour {
	
	public string username;
	public string pic;
	public string ps_price;
	public string qisongjia;
	public string shopname;
	public string shop_tel;
	public string shop_Id;
	
	void OnClick()
	{
		to_shopgoods to_good=GameObject.Find("to_shopgoods").GetComponent<to_shopgoods>();
		to_good.username=username;
		to_good.ps_price=ps_price;
		to_good.pic=pic;
		to_good.qisongjia=qisongjia;
		to_good.shop_tel=shop_tel;
		to_good.shop_id=shop_Id;
		GameObject.Find("to_shopgoods").SendMessage("togoodslist");
	}
	
	IEnumerator loadig_pic()
	{
		dizhi url=new dizhi();
		WWW w1=new WWW(url.goodspics + pic);
		yield return w1;
		// On a failed download the texture is left as it was.
		if (w1.error == null)
		{
			UITexture tex=GameObject.Find(gameObject.name+"/UItex").GetComponent<UITexture>();
			tex.mainTexture = w1.texture;
			
		}
	}
}
