/*
 * Category option: resets the arrow, greys the recommended tab label and turns recommendation off.
 * It loads shops for leixing, or for all categories when this object is Button_all, then shows the
 * choice on Button_jlzj and closes the chooser.
 */
using UnityEngine;

public class scfl_jz : MonoBehaviour {

public string leixing;
public GameObject fljz;

	void OnClick ()
	{
	UISprite jt1	= GameObject.Find("Sprite_sxl").GetComponent<UISprite>();
		jt1.color=new Color(85.0f/255.0f, 205.0f/255.0f, 244.0f/255.0f);
		jt1.spriteName="xia";
	UILabel zj	= GameObject.Find("Button_xuanze").GetComponentInChildren<UILabel>();
		zj.color=new Color(100.0f/255.0f ,100.0f/255.0f ,100.0f/255.0f );	
		
		sc_jzshop jzsc=GameObject.Find("jzsc_shops").GetComponent<sc_jzshop>();
		jzsc.tuijian="0";
		
		if(name=="Button_all")
		{
			jzsc.flname=string.Empty;
		}
		else
		{
		jzsc.flname=leixing;
		}
		GameObject.Find("jzsc_shops").SendMessage("jiazai_shops");
		UILabel sxzj	= GameObject.Find("Button_jlzj").GetComponentInChildren<UILabel>();
		sxzj.color=new Color(85.0f/255.0f, 205.0f/255.0f, 244.0f/255.0f);
		if(name=="Button_all")
		sxzj.text="全部分类";
		else
		{
			sxzj.text=leixing;
		}
		
		fljz.SetActive(false);
	}
	void Update () {
	
	}
}
