/*
 * Handles a plus press for one item row. It records the item's price, ID and name in the shared
 * wm_order_sure, shows the minus and count objects, and raises the row count and the order bar's
 * portion count and total price. It then sends panduanqisong to the zongjia object; jiage_jq
 * reverses these steps.
 */
using UnityEngine;

public class jige_zj : MonoBehaviour {
	public UILabel sul;
	
	public GameObject jian;
	public GameObject shu;
	public UILabel ziwutijia;
	
	public wm_order_sure xinxi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		xinxi.sing_price=ziwutijia.text.Trim();
		// The ID comes from the waimai_liebiao found by this button's parent name, so that name
		// must be unique in the scene.
		xinxi.sp_id=GameObject.Find(transform.parent.name).GetComponent<waimai_liebiao>().sp_Id;
		xinxi.sp_name=GameObject.Find(transform.parent.name+"/sp_name").GetComponent<UILabel>().text.Trim();
		jian.SetActive(true);
		shu.SetActive(true);
		if(sul.text.Trim()==string.Empty){
			sul.text="0";
		}
		int su=int.Parse(sul.text.Trim());
		su++;
		sul.text=su.ToString();
		xinxi.count=su;
		
		UILabel f=GameObject.Find("UI Root_wm_splb/order_bc/fen_s").GetComponent<UILabel>();
		
		if(f.text.Trim()==string.Empty){
			f.text="0";
		}
		int fen=int.Parse(f.text.Trim());
		fen++;
		f.text=fen.ToString();
		
		
		UILabel in_f=GameObject.Find("UI Root_wm_splb/order_bc/Label_f_￥").GetComponent<UILabel>();
		if(in_f.text.Trim()==string.Empty){
			in_f.text="份  ￥";
		}
		UILabel zongjia=GameObject.Find("UI Root_wm_splb/order_bc/zongjia").GetComponent<UILabel>();
		if(zongjia.text.Trim()==string.Empty){
			zongjia.text="0";
		}
		// Example: a blank bar total becomes 0, so unit 12.5 gives 12.5; the row total is unit
		// times the new row count.
		double cc=double.Parse(zongjia.text.Trim())+double.Parse(ziwutijia.text.Trim());

		xinxi.totle_price=(double.Parse(ziwutijia.text.Trim())*xinxi.count).ToString();
		zongjia.text=cc.ToString();
		GameObject.Find("UI Root_wm_splb/order_bc/zongjia").SendMessage("panduanqisong");
		}
}
