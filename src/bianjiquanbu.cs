/*
 * Toggles the cart between edit and checkout mode from one button whose label text also records
 * the mode. Entering edit mode hides the checkout and total objects, shows delete, and tells each
 * gwcitem row under UIGrid_gwc to show its quantity controls. Leaving it restores checkout, tells
 * each row to show its name, and asks bottom to recount.
 */
using UnityEngine;
using System.Collections;

public class bianjiquanbu : MonoBehaviour {
	public UILabel zi;
	public GameObject jiesuan;
	public GameObject shanchu;
	public GameObject zongjia;
	public UILabel zongjiage;
	float totle_price;

	public bianjiquanbu(){}
	
	void OnClick(){
		if(zi.text.Contains("完成")){
			jiesuan.SetActive(true);
			zongjia.SetActive(true);
			shanchu.SetActive(false);
			zi.text="编辑全部";
			gwcitem[] ui_text =GameObject.Find("UIGrid_gwc").GetComponentsInChildren<gwcitem>();
			foreach( gwcitem p in ui_text){
				GameObject.Find("UIGrid_gwc/"+p.gameObject.name).SendMessage("xianshi_name");
			}
			GameObject.Find("bottom").SendMessage("jisua_zj");
		}else{
			jiesuan.SetActive(false);
			zongjia.SetActive(false);
			shanchu.SetActive(true);
			zi.text="完成";
			gwcitem[] ui_text =GameObject.Find("UIGrid_gwc").GetComponentsInChildren<gwcitem>();
			foreach( gwcitem p in ui_text){ 
				Debug.Log(p.gameObject.name);
				GameObject.Find("UIGrid_gwc/"+p.gameObject.name).SendMessage("xinashi_zj");
			}
		}
	}
	
	void Update () {
		
	}

	/// <summary>
	/// Waits 0.1 s, then sums count times price over the selected rows; for example, counts 2 and 3
	/// at price 1.5 give 7.5.
	/// </summary>
	IEnumerator jisuantotle_price()
	{
		yield return new WaitForSeconds (0.1f);
		gwcitem[] suyou =GameObject.Find("UIGrid_gwc").GetComponentsInChildren<gwcitem>();
		totle_price=0;
		foreach(gwcitem a in suyou){
			if(a.xuanze){
				int shu_l =int.Parse(a.count.Trim());
				float jiage=float.Parse(a.goodprice);
				float zongjia =shu_l*jiage;
				totle_price=zongjia+totle_price;
			}
		}
		zongjiage.text="总价￥："+totle_price;
	}
}
