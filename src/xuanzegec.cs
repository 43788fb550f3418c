/*
 * Row select button: its default colour stores the state, with red meaning selected. Each click
 * flips the colour and gwcitem.xuanze together, then asks bottom to recount the totals.
 */
using UnityEngine;

public class xuanzegec : MonoBehaviour {
	public UIButton ziji;
	public gwcitem fuqin;

	void OnClick(){
		if(ziji.defaultColor==Color.red){
			ziji.defaultColor=Color.white;
			fuqin.xuanze=false;
			GameObject.Find("bottom").SendMessage("jisua_zj");
		}else{
			ziji.defaultColor=Color.red;
			fuqin.xuanze=true;
			GameObject.Find("bottom").SendMessage("jisua_zj");
		}
	}

	void Update () {
	
	}
}
