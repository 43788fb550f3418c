/*
 * Drives the category drop-down: a tap shows or hides the fljz panel and flips the Sprite_sxl
 * arrow to match. chushihua resets the filter to all categories and asks jzsc_shops to reload the
 * shop list.
 */
using UnityEngine;

public class scdj_julizuijin : MonoBehaviour {
	
	public UILabel ziji;
	public UILabel xlux;		
	public sc_jzshop canshuo;
	
	public GameObject fljz;
	public GameObject flxz;
	
	void OnClick()
	{
		UISprite dianpuzhuangtai=GameObject.Find("Sprite_sxl").GetComponent<UISprite>();
		
		if(fljz.activeSelf==true)
		{
			dianpuzhuangtai.spriteName="xia";
			fljz.SetActive(false);
		}
		else if(fljz.activeSelf==false)
		{
			dianpuzhuangtai.spriteName="shang";
			fljz.SetActive(true);
		}
	}
	
	void chushihua()
	{
		flxz.SetActive(false);
		ziji.text="全部分类";
		ziji.color=new Color(0.33333333f,0.803921569f,0.956862745f);
		xlux.color=new Color(0.392156863f,0.392156863f,0.392156863f);
		
		// These are cleared before the reload message, which SendMessage delivers at once.
		canshuo.tuijian="0";
		canshuo.flname=string.Empty;
		
		GameObject.Find("jzsc_shops").SendMessage("jiazai_shops");
		
		UISprite dianpuzhuangtai=GameObject.Find("Sprite_sxl").GetComponent<UISprite>();
		dianpuzhuangtai.color=new Color(0.33333333f,0.803921569f,0.956862745f);
		dianpuzhuangtai.spriteName="xia";
		
	}
	
}
