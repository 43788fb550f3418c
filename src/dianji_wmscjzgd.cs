/*
 * Clicking this row switches its label to 正在加载…… and sends jzgd to the wmsc_jzgd object to load
 * the next page.
 */
using UnityEngine;

public class dianji_wmscjzgd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnClick() {
        UILabel wmjzgd = this.gameObject.GetComponentInChildren<UILabel>();
        wmjzgd.text = "正在加载……";
        GameObject.Find("wmsc_jzgd").SendMessage("jzgd");
    }
}
