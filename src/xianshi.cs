/*
 * Highlights the tab that matches the visible page each frame, tinting its sprite red and the rest
 * white.
 */
using UnityEngine;

public class xianshi : MonoBehaviour {
	public GameObject g1;//首页
	public GameObject g2;//精英评价
	public GameObject g3;// 听说社区
	public GameObject g4;//新闻专家
	public GameObject g5;//资深活力

	public UISprite sprite1;
	public UISprite sprite2;
	public UISprite sprite3;
	public UISprite sprite4;
	public UISprite sprite5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Pages are checked from g1 to g5 and the first active one wins, so if g1 and g3 are both
		// active only sprite1 is red. When none is active, the colours keep their last values.
		if(g1.activeSelf)
		{
			sprite1.color=Color.red;
			sprite2.color=Color.white;
			sprite3.color=Color.white;
			sprite4.color=Color.white;
			sprite5.color=Color.white;
		}
		else if(g2.activeSelf)
		{
			sprite1.color=Color.white;
			sprite2.color=Color.red;
			sprite3.color=Color.white;
			sprite4.color=Color.white;
			sprite5.color=Color.white;
		}
		else if(g3.activeSelf)
		{
			sprite1.color=Color.white;
			sprite2.color=Color.white;
			sprite3.color=Color.red;
			sprite4.color=Color.white;
			sprite5.color=Color.white;
		}
		else if(g4.activeSelf)
		{
			sprite1.color=Color.white;
			sprite2.color=Color.white;
			sprite3.color=Color.white;
			sprite4.color=Color.red;
			sprite5.color=Color.white;
		}
		else if(g5.activeSelf)
		{
			sprite1.color=Color.white;
			sprite2.color=Color.white;
			sprite3.color=Color.white;
			sprite4.color=Color.white;
			sprite5.color=Color.red;
		}
	}
}
