/*
 * Picks the zfbzf payment option: it colours its sprite light blue, greys the other two and stores
 * "zfbzf" in aaa.zffs.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Xml.XPath;

public class sc_zfbzf : MonoBehaviour {
	public UISprite hdfk;
	public UISprite zfbzf;
	public UISprite wxzf;
	public gwclist_tijiao aaa;

	void Start () {
		
	}

	void OnClick(){
		hdfk.color = new Color (150F / 255F, 150F / 255F, 150F / 255F);
		zfbzf.color = new Color (67F / 255F, 207F / 255F, 247F / 255F);
		wxzf.color = new Color (150F / 255F, 150F / 255F, 150F / 255F);
		aaa.zffs = "zfbzf";
	}
}
