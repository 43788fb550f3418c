using UnityEngine;

public class sc_padejzgd : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel>();
		jz_label.text = "正在加载…";
		// Called by string, so renaming jiazai_gd on the receiver fails only at runtime.
		GameObject.Find ("jzgd_list").SendMessage ("jiazai_gd");
	}
}
