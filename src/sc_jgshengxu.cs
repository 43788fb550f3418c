/*
 * Sets price-ascending "js" order on both the first-page and the load-more loaders, reloads
 * through jiazai on jz_goods, and hides the sort picker.
 */
using UnityEngine;

public class sc_jgshengxu : MonoBehaviour {
    public GameObject xzpx;
    public jz_goodslist jz;
    public jzgd_goodslist jzgd;
	void OnClick () {
        jz.paixu = "js";
        jzgd.paixu = "js";
        GameObject.Find("jz_goods").SendMessage("jiazai");
        xzpx.SetActive(false);
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
