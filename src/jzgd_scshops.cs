using UnityEngine;

public class jzgd_scshops : MonoBehaviour {

	void OnClick(){
		UILabel jz_label = gameObject.GetComponentInChildren<UILabel>();
		jz_label.text = "正在加载……";
		// The target object and its method share the name saf; renaming either breaks this.
		GameObject.Find("saf").SendMessage("saf");
	}
}
