/*
 * Opens the review page for one item. dao_pingjia shows pj_list and copies this object's
 * description, name, price and score strings into fixed labels. It passes the picture path and
 * spID to the sp_pj_jz object, tells it to load, and hides sp_list.
 */
using UnityEngine;

public class sp_pingjia : MonoBehaviour {
	
	public GameObject sp_list;
	public GameObject pj_list;
	
	public string spID;
	
	public string sp_Name;
	public string sp_jianjie;
	public string sp_price;
	public string sp_pingjiafen;
	
	public string sp_pic;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	  void dao_pingjia (){
		pj_list.SetActive(true);
		UILabel jianjie=GameObject.Find("UI Root_wm_sppj/Window Panel/Scroll View/wm_sppj_tujianjie/wm_sp_pj/jianjie").GetComponent<UILabel>();
		UILabel shopName=GameObject.Find("tirle").GetComponent<UILabel>();
		UILabel price=GameObject.Find("UI Root_wm_sppj/Window Panel/Scroll View/wm_sppj_tujianjie/wm_sp_pj/price").GetComponent<UILabel>();
		UILabel pingjiafen=GameObject.Find("UI Root_wm_sppj/Window Panel/Scroll View/wm_sppj_tujianjie/wm_sp_pj/zongpingjia").GetComponent<UILabel>();
		jianjie.text=sp_jianjie;
		shopName.text=sp_Name;
		price.text="￥ "+sp_price;
		pingjiafen.text=sp_pingjiafen;
		sp_pj_jz tu=GameObject.Find("sp_pj_jz").GetComponent<sp_pj_jz>();
		
		tu.tu_url=sp_pic;
		tu.sp_ID=spID;
		
		// Both targets are coroutines on sp_pj_jz that read tu_url and sp_ID, so those fields must
		// be set before these sends.
		GameObject.Find("sp_pj_jz").SendMessage("jiazaitu");
		GameObject.Find("sp_pj_jz").SendMessage("jiazai_pj_list");
		
		sp_list.SetActive(false);
	}
	
}
