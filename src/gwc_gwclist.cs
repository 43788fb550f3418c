/*
 * Opens the cart in checkout mode: it shows the total and checkout objects, hides delete, resets
 * the edit label, and asks bottom to recount and jzgwc_list to reload rows. Because SendMessage
 * runs synchronously, the zero texts set last overwrite the recount's labels.
 */
using UnityEngine;

public class gwc_gwclist : MonoBehaviour {
	public GameObject gooddetail;
	public GameObject gwc;
	public UILabel bianji;

	public GameObject jiesuan;
	public GameObject shanchu;
	public GameObject zongjia;
	public UILabel zj;
	public UILabel jsuanshu;

	public gwc_gwclist(){}
	
	void OnClick(){
		gwc.SetActive(true);
		zongjia.SetActive (true);
		shanchu.SetActive (false);
		jiesuan.SetActive (true);
		bianji.text = "编辑全部";
		GameObject.Find ("bottom").SendMessage ("jisua_zj");
		GameObject.Find ("jzgwc_list").SendMessage ("jzgwclist");
		gooddetail.SetActive(false);
		zj.text="￥：0";
		jsuanshu.text ="结算（0）";
	}
	
	void Update(){
	
	}
}
