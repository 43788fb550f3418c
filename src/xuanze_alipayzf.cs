/*
 * Selects the zfbzf payment method: a click highlights this object's Sprite child in blue, greys
 * the cdgk and wxzf sprites, and sets zhifufangshi on wm_order_input.
 */
using UnityEngine;

public class xuanze_alipayzf : MonoBehaviour {
	public wm_order_input aaa;
	public UISprite cdgk;
	public UISprite wxzf;
	// Use this for initialization
	void Start () {
				
	}

	void OnClick(){
		UISprite quanjuxuanze = GameObject.Find (gameObject.name + "/Sprite").GetComponent<UISprite> ();
		quanjuxuanze.color = new Color (111f / 255f, 136f / 255f, 255f/ 255f);
		cdgk.color = new Color (200f / 255f, 200f / 255f, 200f / 255f);
		wxzf.color = new Color (200f / 255f, 200f / 255f, 200f / 255f);
		aaa.zhifufangshi = "zfbzf";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
