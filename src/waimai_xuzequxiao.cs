using UnityEngine;

public class waimai_xuzequxiao : MonoBehaviour {

	public GameObject xuanze;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Closes the category picker and turns the arrow back to pointing down.
	/// </summary>
	void OnClick(){
		UISprite shang_xia = GameObject.Find ("shang_xia_Sprite").GetComponent<UISprite> ();
        shang_xia.spriteName = "xia";
		xuanze.SetActive (false);

	}
}
