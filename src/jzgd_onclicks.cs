using UnityEngine;

public class jzgd_onclicks : MonoBehaviour {

	void OnClick() {
        UILabel a = gameObject.GetComponentInChildren<UILabel>();
        a.text = "正在加载……";
        // Shows a loading label, then asks jzgd_goods for the next page; this row is destroyed
        // only when that request succeeds.
        GameObject.Find("jzgd_goods").SendMessage("goods_jzgd");
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
