/*
 * Holds the fields of one offer copied from the list reply. A click copies all of them except pic
 * to the dao_xiangqingye component and sends it chuandi. jiazai_pic downloads the picture from
 * tu_jiekou plus pic and leaves the texture unchanged if the download fails.
 */
using UnityEngine;
using System.Collections;

public class yhxx_item : MonoBehaviour {
	public string shop_name;
	public string shop_address;
	public string xx_id;
	public string title;
	public string date;
	public string shop_tel;
	public string content;
	public string pic;

	void	OnClick(){
		dao_xiangqingye xiangqing_aaa = GameObject.Find ("yhmsg_xiangqing").GetComponent<dao_xiangqingye> ();
		xiangqing_aaa.shop_name = shop_name;
		xiangqing_aaa.shop_tel = shop_tel;
		xiangqing_aaa.shop_address = shop_address;
		xiangqing_aaa.xx_id = xx_id;
		xiangqing_aaa.title = title;
		xiangqing_aaa.date = date;
		xiangqing_aaa.content = content;
		GameObject.Find ("yhmsg_xiangqing").SendMessage ("chuandi");
	}


	void Update () {
	}

	IEnumerator	jiazai_pic(){

		// The path uses this item's name, which the list builders keep unique, such as item16.
		UITexture aaa = GameObject.Find(this.gameObject.name+"/UItex").GetComponentInChildren<UITexture>();
		dizhi url = new dizhi();//接口网址

		WWW wq = new WWW(url.tu_jiekou +pic);
		yield return  wq;
		if (wq.error == null) {
			aaa.mainTexture=wq.texture;
		}

	}
}
