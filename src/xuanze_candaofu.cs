/*
 * Selects the hdfk payment method: a click highlights this object's Sprite child in blue, greys
 * the weixin and zfb sprites, and sets zhifufangshi on wm_order_input.
 */
using UnityEngine;

public class xuanze_candaofu : MonoBehaviour {
	public wm_order_input aaa;
	public UISprite weixin;
	public UISprite zfb;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick(){
		UISprite quanjuxuanze = GameObject.Find (gameObject.name + "/Sprite").GetComponent<UISprite> ();
		quanjuxuanze.color = new Color (111f / 255f, 136f / 255f, 255f / 255f);
		weixin.color = new Color (200f / 255f, 200f / 255f, 200f / 255f);
		zfb.color = new Color (200f / 255f, 200f / 255f, 200f / 255f);
		aaa.zhifufangshi = "hdfk";
	}

	// Update is called once per frame
	void Update () {
	
	}
}
