/*
 * One script is shared by three filter buttons, and it branches on the name of its own GameObject.
 * Each branch does three things. It gives its own sprite the active name and greys the other two.
 * It colours its label black and the others gray. It writes the heading into "jichu_xianshi".
 */
using UnityEngine;

public class fenleichakan_woji : MonoBehaviour {
	public GameObject xianshi;
	public UISprite shangxia;
	public UISprite button_1;
	public UISprite button_2;
	public UISprite button_3;
	public UILabel l_1;
	public UILabel l_2;
	public UILabel l_3;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		UILabel neirong = GameObject.Find ("jichu_xianshi").GetComponent<UILabel> ();

		if (gameObject.name == "Button_quanbu") {
			//点出全部键
			button_1.spriteName="all";
			button_2.spriteName="yiqiangrey";
			Debug.Log("111111111");
			button_3.spriteName="weiqiangrey";
			neirong.text = "全部";
			l_1.color=Color.black;
			l_2.color=Color.gray;
			l_3.color=Color.gray;

	
			// The filter code is written into jiazai_kuaidi.leixing before "jiazai" is sent, so
			// the reload uses it. Button_quanbu writes "0", Button_yiqian writes "2" and
			// Button_weiqian writes "1".
			jiazai_kuaidi zzzz = GameObject.Find ("jz_kuaidi").GetComponent<jiazai_kuaidi>(); 
			zzzz.leixing = "0";
			
			GameObject.Find ("jz_kuaidi").SendMessage("jiazai");
		
		}else if(gameObject.name == "Button_yiqian"){
			//已签收键
			button_1.spriteName="allgrey";
			button_2.spriteName="yiqian";
			button_3.spriteName="weiqiangrey";
			Debug.Log("2222222222");
			neirong.text="已签收";
			l_1.color=Color.gray;
			l_2.color=Color.black;
			l_3.color=Color.gray;

			jiazai_kuaidi zzzz1 = GameObject.Find ("jz_kuaidi").GetComponent<jiazai_kuaidi>(); 
			zzzz1.leixing = "2";
			
			GameObject.Find ("jz_kuaidi").SendMessage("jiazai");
		}else if(gameObject.name == "Button_weiqian"){
			//未签收键
			button_1.spriteName="allgrey";
			button_2.spriteName="yiqiangrey";
			button_3.spriteName="weiqian";
			Debug.Log("3333333333");
			neirong.text="未签收";
			l_1.color=Color.gray;
			l_2.color=Color.gray;
			l_3.color=Color.black;


			jiazai_kuaidi zzzz2 = GameObject.Find ("jz_kuaidi").GetComponent<jiazai_kuaidi>(); 
			zzzz2.leixing = "1";
			
			GameObject.Find ("jz_kuaidi").SendMessage("jiazai");
		}
		// If the name matches none of the three buttons, only the arrow reset and the hiding of
		// the dropdown still happen.
		shangxia.spriteName = "下拉箭头";//无论点击了哪个按钮都会把下拉键头变成向下
		this.xianshi.SetActive (false);
	}

}
