/*
 * Opens a tel: URL for the phone stored on Button_dianpu_sp when it is longer than five
 * characters.
 */
using UnityEngine;

public class waimai_call_tel : MonoBehaviour {
	
	
	void OnClick()
	{
		wm_dp_sp qq=GameObject.Find("Button_dianpu_sp").GetComponent<wm_dp_sp>();
		string tel=qq.sj_tel;
		if(tel.Length>5){
			Application.OpenURL("tel:"+tel.Trim());
		}
			
	}
}
