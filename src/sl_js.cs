/*
 * Minus button on the order form: lowers the quantity by one but never below 1, where a hint shows
 * instead, and recomputes the total from dingdanxinshi's price and fee.
 */
using UnityEngine;

public class sl_js : MonoBehaviour {

	public UILabel hejijia;
	public UILabel XS_count;
	public UILabel count;
	public dingdanxinshi XINXI;
	public UILabel tishi;
	void OnClick(){
		int counts=int.Parse(count.text.Trim());
		if(counts==1){
			tishi.gameObject.SetActive(true);
			tishi.text="宝贝不能再少了";
		}else{
			counts--;
			count.text=counts.ToString();
			XS_count.text="x "+counts.ToString();						
			// Example: count 3, price 10 and fee 5 become count 2, total 2*10+5 = 25.
			float zongjj=counts*float.Parse(XINXI.good_price.Trim())+float.Parse(XINXI.shop_transform_price.ToString());
			hejijia.text="合计：￥ "+zongjj.ToString();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
