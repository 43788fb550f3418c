/*
 * Holds the ids and category name that click_xxfl sets. to_goodslist shows the goods list, passes
 * these values to jz_goodslist, tells it to run jiazai, then hides the shop home page.
 */
using UnityEngine;

public class dao_goodslist : MonoBehaviour {
	public GameObject shangcheng_zhuye;
	public GameObject goods_list;
	public int dflid;
	public int xxfl_id;
	public string flname;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void to_goodslist(){
		goods_list.SetActive(true);
		jz_goodslist jg = GameObject.Find("jz_goods").GetComponent<jz_goodslist>();
		jg.dflid = dflid;
		jg.xxfl_id = xxfl_id;
		jg.flname = flname;
		GameObject.Find("jz_goods").SendMessage("jiazai");
		this.shangcheng_zhuye.SetActive(false);
	}
	
	void shanchu(){
		GameObject sp_list = GameObject.Find("UIGrid_zl");
		if (sp_list.transform.childCount > 0) {
			// Destroy takes effect at frame end, so childCount stays fixed in this loop and every
			// child of UIGrid_zl is reached.
			for (int i=0; i<sp_list.transform.childCount; i++) {
				GameObject go=sp_list.transform.GetChild(i).gameObject;
				Destroy(go);
			}
		}
	}
}
