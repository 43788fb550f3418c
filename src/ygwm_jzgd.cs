using UnityEngine;

public class ygwm_jzgd : MonoBehaviour {

	/// <summary>
	/// Shows a loading label, then asks the load-more handler to fetch the next page.
	/// </summary>
	void OnClick(){
		UILabel wenzi = gameObject.GetComponentInChildren<UILabel> ();
		wenzi.text = "正在加载…";
		GameObject.Find ("user_yg_jzgd").SendMessage ("user_yg_jzgd");

	}
	
	// Update is called once per frame
	void Update () {
	
	}



}
