/*
 * Shows one coupon in detail. userhave_yhq_dj.OnClick fills the public fields and then sends
 * tiaozhuan. tiaozhuan writes them into the detail page's labels and swaps yhq_list for yonghu_xq.
 */
using UnityEngine;

public class user_yhq_tiaozhuan : MonoBehaviour {
	public GameObject yonghu_xq;
	public GameObject yhq_list;
	public string sjd_name;					//商家店名字
	public string sj_tel;					//商家联系电话
	public string yhqID;					//验证码
	public string sj_address;				//商家地址
	public string xiaofeitishi;				//券的描述
	public string shiyongzhuantai;			//验证码的使用状态
	public string price;					//优惠券的价钱
	public string riqi;						//优惠券的到时时间
	void tiaozhuan(){
		// This comes before the lookups, since GameObject.Find returns only active objects.
		yonghu_xq.SetActive (true);
		UILabel xiaofei =GameObject.Find ("UI Root_user_youhuixiangqing/tishi").GetComponent<UILabel>();
		xiaofei.text=xiaofeitishi;
		
		UILabel jiazhi =GameObject.Find ("UI Root_user_youhuixiangqing/jiazhi").GetComponent<UILabel>();
		jiazhi.text=price;
		
		UILabel youxiao =GameObject.Find ("UI Root_user_youhuixiangqing/jiezhiriqi").GetComponent<UILabel>();
		youxiao.text=riqi;
		
		UILabel yanzhengma =GameObject.Find ("UI Root_user_youhuixiangqing/yanzhenma").GetComponent<UILabel>();
		yanzhengma.text="验证码：   "+yhqID;
		
		UILabel zhuangtai =GameObject.Find ("UI Root_user_youhuixiangqing/title/zhuangtai").GetComponent<UILabel>();
		zhuangtai.text=shiyongzhuantai;
		
		UILabel dianming =GameObject.Find ("UI Root_user_youhuixiangqing/title/t1").GetComponent<UILabel>();
		dianming.text=sjd_name;
		
		yhq_list.SetActive (false);
		Debug.Log ("aaaaaa");
	}

}
