/*
 * Click handler gated on the Person_Msg login flag: when set it opens xixe, clicks Button_xyx to
 * load it and hides grzx; otherwise it shows a login-or-register prompt.
 */
using UnityEngine;

public class dakai_shequdingdan : MonoBehaviour {
	public GameObject grzx,xixe;
	public UILabel tishi;
	void OnClick () 
	{
		Person_Msg r_xinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		if(r_xinxi.shifoudenglu==true)
		{
		xixe.SetActive(true);
		GameObject.Find("Button_xyx").SendMessage("OnClick");
		grzx.SetActive(false);
		}
		else
		{
			tishi.gameObject.SetActive(true);
			tishi.text="请先登陆或注册";
		}
	}
	void Update () {


	}
}
