/*
 * Sets sold-count-descending "xl" order on both the first-page and the load-more loaders, reloads
 * through jiazai on jz_goods, and hides the sort picker.
 */
using UnityEngine;

public class sc_xlyx : MonoBehaviour {
    public GameObject xzpx;
    public jz_goodslist jz;
    public jzgd_goodslist jzgd;

	void OnClick () {
        jz.paixu = "xl";
        jzgd.paixu = "xl";
        GameObject.Find("jz_goods").SendMessage("jiazai");
        xzpx.SetActive(false);
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
