/*
 * Click handler that, for a signed-in user, opens smps_ye, asks jz_smps to load it and hides grzx;
 * otherwise it prompts to log in.
 */
using UnityEngine;

public class djjz_smps : MonoBehaviour {
	public GameObject grzx,smps_ye;
	public UILabel tishi;
	void OnClick()
	{
		Person_Msg r_xinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		if(r_xinxi.shifoudenglu==true)
		{
		smps_ye.SetActive(true);
		GameObject.Find("jz_smps").SendMessage("jz");
		grzx.SetActive(false);
		}
		else
		{
			tishi.gameObject.SetActive(true);
			tishi.text="请先登陆或注册";
		}
	}
}
