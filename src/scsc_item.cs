using UnityEngine;
using System.Collections;

/// <summary>
/// One mall favourite row; a click hands its shop to shoucang_goodslist, which opens that shop's goods.
/// </summary>
public class scsc_item : MonoBehaviour {

	public string username;
	public string pic;
	public string ps_price;
	public string qisongjia;
	public string shopname;
	public string shop_tel;
	public string shopId;

	void OnClick()
	{
		shoucang_goodslist to_good=GameObject.Find("shoucang_goodslist").GetComponent<shoucang_goodslist>();
		to_good.username=username;
		to_good.ps_price=ps_price;
		to_good.qisongjia=qisongjia;
		to_good.shop_tel=shop_tel;
		to_good.shopID=shopId;
		GameObject.Find("shoucang_goodslist").SendMessage("togoodslist");
	}

	/// <summary>
	/// The shop picture loads from the goods picture base address, as on the shop rows.
	/// </summary>
	IEnumerator loadig_pic()
	{
		dizhi url=new dizhi();
		WWW w1=new WWW(url.goodspics + pic);
		yield return w1;
		if (w1.error == null)
		{
			UITexture tex=GameObject.Find(gameObject.name+"/UItex").GetComponent<UITexture>();
			tex.mainTexture = w1.texture;
		}
	}
}
