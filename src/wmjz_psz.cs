/*
 * Switches the order list to status "1": highlights clz, greys ysd, resets jzgd to page 2 with row
 * names from item21, and asks jz_yigou_wm to reload.
 */
using UnityEngine;

public class wmjz_psz : MonoBehaviour
{
	public wm_yg_jzgd jzgd;
	public wm_yigou_jz ygjz;
	public UILabel clz;
	public UILabel ysd;
	void OnClick()
	{
	StopAllCoroutines();
	clz.color=new Color(65f/255f,206f/255f,248f/255f);
	ysd.color=new Color(100f/255f,100f/255f,100f/255f);	
    ygjz.zhuangtai="1";
    jzgd.Page=2;
	jzgd.count=21;
    GameObject.Find("jz_yigou_wm").SendMessage("jz_wm_yg");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
