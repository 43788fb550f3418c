/*
 * Plus button on the order form: raises the quantity with no upper limit and recomputes the total
 * as quantity times price plus the delivery fee from dingdanxinshi.
 */
using UnityEngine;

public class sl_zengjia : MonoBehaviour {
	public UILabel hejijia;
	public UILabel XS_count;
	public UILabel count;
	public dingdanxinshi XINXI;
	void OnClick(){
		int counts=int.Parse(count.text.Trim());		
		counts++;
		count.text=counts.ToString();
		XS_count.text="x "+counts.ToString();						
		float zongjj=counts*float.Parse(XINXI.good_price.Trim())+float.Parse(XINXI.shop_transform_price.ToString());
		hejijia.text="合计：￥ "+zongjj.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
