/*
 * Picks the wxzf payment option the same way as sc_smps, storing "wxzf" in aaa.zffs. At start the
 * button deactivates itself when UnitySocial.Instance.IsWXInstalled returns false, and it then
 * cannot be clicked.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Xml.XPath;

public class sc_wxzf : MonoBehaviour {
	public UISprite hdfk;
	public UISprite zfbzf;
	public UISprite wxzf;
	public gwclist_tijiao aaa;
	
	void Start () {
		bool isWXAppInstalled  = UnitySocial.Instance.IsWXInstalled("YOUR_WECHAT_APP_ID");
		if (!isWXAppInstalled) {
			this.gameObject.SetActive(false);
		}
	}
	
	void OnClick(){
		hdfk.color = new Color (150F / 255F, 150F / 255F, 150F / 255F);
		zfbzf.color = new Color (150F / 255F, 150F / 255F, 150F / 255F);
		wxzf.color = new Color (67F / 255F, 207F / 255F, 247F / 255F);
		aaa.zffs = "wxzf";
	}
}
