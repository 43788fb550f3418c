/*
 * Recomputes the cart summary on the jisua_zj message. The checkout label gets the number of
 * selected gwcitem rows, and the total label gets the sum of count times price. For example,
 * selected rows with 2 at 3.5 and 1 at 4 give 2 and 11.
 */
using UnityEngine;
using System.Xml.XPath;

public class jisuan_zongjia : MonoBehaviour {
	float totle_price;
	int totle_count;
	public UILabel zongjiage;
	public UILabel jiesuan;
	
	void Start () {}
	void Update () {}
	
	void jisua_zj(){
		totle_price = 0;
		totle_count = 0;
		gwcitem[] suyou =GameObject.Find("UIGrid_gwc").GetComponentsInChildren<gwcitem>();
		
		foreach(gwcitem a in suyou){
			if(a.xuanze){
				int shu_l =int.Parse(a.count.Trim());
				float jiage=float.Parse(a.goodprice);
				totle_count= totle_count+1;
				float zongjia =shu_l*jiage;
				totle_price=zongjia+totle_price;
			}
			
		}
		jiesuan.text ="结算（"+totle_count+"）";
		zongjiage.text = "总价￥："+totle_price;
	}
}
