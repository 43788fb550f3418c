/*
 * Switches the order list to the "已配送" tab: it highlights this label, greys the other, resets
 * paging in jzgd_userorder, and reloads the first page through jz_userorder.
 */
using UnityEngine;

public class djsc_ysongda : MonoBehaviour {

    public UILabel ziji;
    public UILabel qita;
    public jz_userorder jz;
    public jzgd_userorder jzgd;
    void OnClick()
    {
        ziji.color = new Color(66f/255f, 208f/255f, 250f/255f);
        qita.color = new Color(100f/255f, 100f/255f, 100f/255f);
        jz.leixing = "已配送";
        jzgd.leixing = "已配送";
        jzgd.page = 1;
        jzgd.count = 21;
        GameObject.Find("jz_oderlist").SendMessage("jiazai");
    }
	void Update () {
	
	}
}
