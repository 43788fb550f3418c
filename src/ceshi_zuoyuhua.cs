/*
 * Detects a horizontal swipe while the widget is pressed and writes its direction to a label once
 * per press.
 */
using UnityEngine;

public class ceshi_zuoyuhua : MonoBehaviour {
	public bool isPress;

	public UILabel aassfasfasf;
	public float x;
	public float y;
	public float z;
	public int a;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isPress) {
			x=Input.mousePosition.x;
			z = Input.GetAxis ("Mouse X") * 100;
			// Mouse X times 100 must pass 30% of the screen width, for example 324 on a screen
			// 1080 wide. The counter a makes only the first hit of each press set the label, and
			// releasing the press resets it.
			if(Input.GetMouseButton(0) && z> Screen.width*0.3f)
			{
			a++;
				if(a==1)
				{
					aassfasfasf.text="you";
					Debug.Log("you");
				}
			}
			if(Input.GetMouseButton(0) && z< -Screen.width*0.3f   )
			{
				a++;
				if(a==1)
				{
					aassfasfasf.text="zuo";
					Debug.Log("zuo");
				}
			}
					}
	}
	void OnClick()
	{
		Debug.Log ("aaaaaaaaa");
	}
	void OnPress(bool isPressed)
	{
		if (isPressed) {
						isPress = true;
				} else {
			a=0;
			z=0;
						isPress = false;
				}
	}
}
