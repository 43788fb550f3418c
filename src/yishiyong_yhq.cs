/*
 * One of two coupon tabs: a click colours this tab's label blue and the other grey, then reloads
 * the coupon list with IsUsed 1 when shifoushiyong is set and 0 otherwise.
 */
using UnityEngine;

public class yishiyong_yhq : MonoBehaviour {
	//自己页面表示
	public bool shifoushiyong;				//是否是已经使用了
	public UILabel ziji;					//自己的标签
	public UILabel qita;					//其他的标签

	void Start () {
	}
	
	void Update () {
	
	}
	void OnClick(){
		ziji.color=new Color(65.0f/255.0f,206.0f/255.0f,248.0f/255.0f);
		qita.color=new Color(100.0f/255.0f,100.0f/255.0f,100.0f/255.0f);

		if(!shifoushiyong){
			// Both loaders are set before jizazaiyouhuiquan is sent, so the reload uses this tab's
			// filter.
			jizai_yhq mm = GameObject.Find("user_yhq_jz").GetComponent<jizai_yhq>();
			mm.count=1;
			mm.IsUsed=0;
			
			jzgd_yhq mm1 = GameObject.Find("jzgd_user_yhq").GetComponent<jzgd_yhq>();
			mm1.count=16;
			mm1.IsUsed=0;
			mm1.page=2;
			GameObject.Find("user_yhq_jz").SendMessage("jizazaiyouhuiquan");
		}else{
			jizai_yhq mm = GameObject.Find("user_yhq_jz").GetComponent<jizai_yhq>();
			mm.count=1;
			mm.IsUsed=1;
			
			jzgd_yhq mm1 = GameObject.Find("jzgd_user_yhq").GetComponent<jzgd_yhq>();
			mm1.count=16;
			mm1.IsUsed=1;
			mm1.page=2;
			GameObject.Find("user_yhq_jz").SendMessage("jizazaiyouhuiquan");
		}
	}
}
