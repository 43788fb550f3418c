/*
 * Opens the mall page, resets the jzsc_shops filter (empty flname, tuijian "0"), sends chushihua
 * to Button_jlzj, then hides the home page.
 */
using UnityEngine;

public class dao_shangcheng : MonoBehaviour {

	public GameObject zhuye;
	public GameObject shangchengye;

	void OnClick(){
		shangchengye.SetActive(true);
		sc_jzshop shopliushui=GameObject.Find("jzsc_shops").GetComponent<sc_jzshop>();
		shopliushui.flname=string.Empty;
		shopliushui.tuijian="0";
		GameObject.Find("Button_jlzj").SendMessage("chushihua");
		zhuye.SetActive(false);
	}
}
