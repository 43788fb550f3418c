/*
 * On click, copies this item's two ids and name onto dao_goodslist, then sends it to_goodslist to
 * open the goods list.
 */
using UnityEngine;

public class click_xxfl : MonoBehaviour {
	public int dflid;
	public int xxfl_id;
	public string flname;
	
	void OnClick(){
		dao_goodslist dg = GameObject.Find("dao_goodslist").GetComponent<dao_goodslist>();
		dg.dflid = dflid;
		dg.xxfl_id = xxfl_id;
		dg.flname = flname;
		GameObject.Find("dao_goodslist").SendMessage("to_goodslist");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
