/*
 * Switches the shop list to recommended mode. It resets the category arrow, closes the chooser,
 * turns this tab's label blue and the other grey, then clears the category and reloads shops with
 * tuijian set.
 */
using UnityEngine;

public class dianjisc_ihelpyou : MonoBehaviour {
public UILabel ziji;
public UILabel xlux;
public sc_jzshop canshuo;
 public GameObject flxz;

	void OnClick ()
	{
//重置分类箭头
	UISprite jt1	= GameObject.Find("Sprite_sxl").GetComponent<UISprite>();
		jt1.color=new Color(100.0f/255.0f ,100.0f/255.0f ,100.0f/255.0f );
		jt1.spriteName="xia";
		//关闭分类选择窗口
	flxz.SetActive(false);

		ziji.color=new Color(85.0f/255.0f, 205.0f/255.0f, 244.0f/255.0f  );
		xlux.color=new Color(100.0f/255.0f ,100.0f/255.0f ,100.0f/255.0f );
		canshuo.tuijian="是";
		canshuo.flname=string.Empty;
		GameObject.Find("jzsc_shops").SendMessage("jiazai_shops");
	
	}
}
