/*
 * Handles a tap on a good's plus button: it adds one unit to that good's scgood_duixiang count and
 * to the shared bottom totals, the reverse of jianshao_scgood.
 */
using UnityEngine;
using LitJson;

public class zengjia_scgoods : MonoBehaviour {
	
	public goods_item ziji;
	public scgood_duixiang jsduixiang;
	public GameObject jianshao;
	public UILabel shuliang;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
	{
		
		
		// A hidden counter or minus button marks a good that is not in the cart, so the entry is
		// refilled from goods_item with count 1 and both are shown.
		if(!shuliang.gameObject.activeSelf||!jianshao.activeSelf)
		{
			shuliang.gameObject.SetActive(true);
			jianshao.SetActive(true);
			
			jsduixiang.goodid=ziji.goodid;
			jsduixiang.goodname=ziji.good_name;
			jsduixiang.singleprice=ziji.good_price;
			jsduixiang.count=1;
			
			shuliang.text=jsduixiang.count.ToString();
			UILabel totlecount=GameObject.Find("bottom/count").GetComponent<UILabel>();
			UILabel totlelab=GameObject.Find("bottom/lab").GetComponent<UILabel>();
			UILabel totleprice=GameObject.Find("bottom/price").GetComponent<UILabel>();
			
			// Blank totals mean an empty cart, so they start from 1 and the unit price string
			// instead of being parsed.
			if(totlecount.text==string.Empty)
			{
				totlecount.text="1";
			}
			else
			{
				totlecount.text=(int.Parse(totlecount.text)+1).ToString ();
			}
			totlelab.text="份  ￥：";
			if(totleprice.text==string.Empty)
			{
				totleprice.text=ziji.good_price;
			}
			else
			{
				// Example: a total of 12.5 plus a price of 8 gives 20.5.
				totleprice.text=(float.Parse(totleprice.text)+float.Parse(ziji.good_price)).ToString();
			}
		}
		else
		{
			jsduixiang.count=jsduixiang.count+1;
			shuliang.text=jsduixiang.count.ToString();
			
			UILabel totlecount=GameObject.Find("bottom/count").GetComponent<UILabel>();
			UILabel totlelab=GameObject.Find("bottom/lab").GetComponent<UILabel>();
			UILabel totleprice=GameObject.Find("bottom/price").GetComponent<UILabel>();
			
			totlecount.text=(int.Parse(totlecount.text)+1).ToString ();
			totlelab.text="份  ￥：";
			totleprice.text=(float.Parse(totleprice.text)+float.Parse(ziji.good_price)).ToString ();
		}
	}
}
