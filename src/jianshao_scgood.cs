/*
 * Handles a tap on a good's minus button: it lowers that good's count in its scgood_duixiang and
 * takes one unit and one unit price off the shared bottom/count and bottom/price labels. It undoes
 * what zengjia_scgoods adds, and both read the running totals back by parsing the label text.
 */
using UnityEngine;
using LitJson;

public class jianshao_scgood : MonoBehaviour {
	
	public goods_item ziji;
	public scgood_duixiang jsduixiang;
	public GameObject jianshao;
	public UILabel shuliang;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
	{
		// At one, the good drops to zero and its counter and minus button are hidden, which makes
		// the next plus tap start the entry fresh.
		if(jsduixiang.count==1)
		{
			jsduixiang.count=0;
			shuliang.gameObject.SetActive(false);
			jianshao.SetActive(false);
			
			UILabel totlecount=GameObject.Find("bottom/count").GetComponent<UILabel>();
			UILabel totlelab=GameObject.Find("bottom/lab").GetComponent<UILabel>();
			UILabel totleprice=GameObject.Find("bottom/price").GetComponent<UILabel>();
			
			totlecount.text=(int.Parse(totlecount.text)-1).ToString ();
			totlelab.text="份  ￥：";
			// Example: a total of 30.5 with a unit price of 10 becomes 20.5.
			totleprice.text=(float.Parse(totleprice.text)-float.Parse(ziji.good_price)).ToString ();
			
			// Blank labels mark an empty cart; the plus button checks for them.
			if(int.Parse(totlecount.text)==0)
			{
				totlecount.text=string.Empty;
				totlelab.text=string.Empty;
				totleprice.text=string.Empty;
			}
		}
		else
		{
			jsduixiang.count=jsduixiang.count-1;
			shuliang.text=jsduixiang.count.ToString ();
			
			UILabel totlecount=GameObject.Find("bottom/count").GetComponent<UILabel>();
			UILabel totlelab=GameObject.Find("bottom/lab").GetComponent<UILabel>();
			UILabel totleprice=GameObject.Find("bottom/price").GetComponent<UILabel>();
			totlecount.text=(int.Parse(totlecount.text)-1).ToString ();
			totlelab.text="份  ￥：";
			totleprice.text=(float.Parse(totleprice.text)-float.Parse(ziji.good_price)).ToString ();
		}
	}
}
