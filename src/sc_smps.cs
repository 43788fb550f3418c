/*
 * Picks the hdfk payment option: it colours its sprite light blue, greys the other two and stores
 * "hdfk" in aaa.zffs.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Xml.XPath;

public class sc_smps : MonoBehaviour {
	public UISprite hdfk;
	public UISprite wxzf;
	public UISprite zfbzf;
	public gwclist_tijiao aaa;

	void Start () {
	
	}

	void OnClick(){
		hdfk.color = new Color (67F / 255F, 207F / 255F, 247F / 255F);
		wxzf.color = new Color (150F / 255F, 150F / 255F, 150F / 255F);
		zfbzf.color = new Color (150F / 255F, 150F / 255F, 150F / 255F);
		aaa.zffs = "hdfk";
	}
}
