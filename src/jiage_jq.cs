/*
 * Handles a minus press for one item row and undoes what jige_zj's plus press adds. It lowers the
 * row count, recomputes the row total in the shared wm_order_sure, and lowers the order bar's
 * portion count and total price. It then sends panduanqisong to the zongjia object.
 */
using UnityEngine;

public class jiage_jq : MonoBehaviour {
	public GameObject jianqu_hao;
	public GameObject shu_l;
	
	public UILabel shu;
	public UILabel ziwutijia;
	public wm_order_sure xinxi;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		// A count of 0 stops here, so the row count never goes negative.
		if(shu.text.Trim()=="0"){
			return;
		}
		
		UILabel in_f=GameObject.Find("UI Root_wm_splb/order_bc/Label_f_￥").GetComponent<UILabel>();
		UILabel zhongjia=GameObject.Find("UI Root_wm_splb/order_bc/zongjia").GetComponent<UILabel>();
		UILabel zongfen=GameObject.Find("UI Root_wm_splb/order_bc/fen_s").GetComponent<UILabel>();
		
		int count_t=int.Parse(shu.text.Trim());
		count_t--;	
		shu.text=count_t.ToString();
		xinxi.count=count_t;
		double chu=xinxi.count*double.Parse(ziwutijia.text.Trim());
		xinxi.totle_price=chu.ToString();
		
		
		
		int zf=int.Parse(zongfen.text.Trim());
		zf--;
		zongfen.text=zf.ToString();
		
		// At zero portions all three bar labels go blank, which jige_zj reads back as 0 on the
		// next plus press.
		if(zf<=0){
			in_f.text=string.Empty;
			zhongjia.text=string.Empty;
			zongfen.text=string.Empty;
		}
		else{
			double c=double.Parse(zhongjia.text.Trim())-double.Parse(ziwutijia.text.Trim());
			
			zhongjia.text=c.ToString();
		}
		
		GameObject.Find("UI Root_wm_splb/order_bc/zongjia").SendMessage("panduanqisong");
		}
}
