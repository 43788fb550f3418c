/*
 * Payment option for wxzf. Start hides it when UnitySocial reports the app as not installed. A
 * click highlights its Sprite child, greys cdfk and zfb, and sets zhifufangshi to wxzf on
 * wm_order_input.
 */
using UnityEngine;
using System.Security.Cryptography;


public class xuanze_wxzf : MonoBehaviour {
	public wm_order_input aaa;
	public UISprite cdfk;
	public UISprite zfb;
	// Use this for initialization
	void Start () {
		bool aaaaaa=UnitySocial.Instance.IsWXInstalled ("YOUR_WECHAT_APP_ID");
		if(!aaaaaa){
			gameObject.SetActive(false);
		}
	}
	
	void OnClick(){
		UISprite quanjuxuanze = GameObject.Find (gameObject.name + "/Sprite").GetComponent<UISprite> ();
		quanjuxuanze.color = new Color (111f / 255f, 136f / 255f, 255f / 255f);


		cdfk.color = new Color (200f / 255f, 200f / 255f, 200f / 255f);
		zfb.color = new Color (200f / 255f, 200f / 255f, 200f / 255f);
		aaa.zhifufangshi = "wxzf";
	}
}
