/*
 * Cancel for the category chooser: sets the dropdown arrow back to blue with the down sprite and
 * hides the chooser.
 */
using UnityEngine;

public class flqx : MonoBehaviour {
public GameObject scrow;
	void Start () {
	
	}

	void OnClick ()
	{
	UISprite jt1	= GameObject.Find("Sprite_sxl").GetComponent<UISprite>();
		jt1.color=new Color(85.0f/255.0f, 205.0f/255.0f, 244.0f/255.0f);
		jt1.spriteName="xia";
		
	scrow.SetActive(false);
	
	}
}
