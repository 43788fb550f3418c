/*
 * Shows one coupon from the user's list: a click copies its details into user_yhq_tiaozhuan and
 * sends tiaozhuan, and xianshiscan toggles this entry's delete button.
 */
using UnityEngine;

public class userhave_yhq_dj : MonoBehaviour {
	public string mingxiID;					//明细ID（删除要用）
	public string sjd_name;					//商家店名字
	public string sj_tel;					//商家联系电话
	public string yhqID;					//验证码
	public string sj_address;				//商家地址
	public string xiaofeitishi;				//券的描述
	public string riqi;						//优惠券的到时时间
	public string shiyongzhuantai;			//验证码的使用状态
	public string price;					//优惠券的价钱
	public GameObject shanchu_anniu;
	void Start () {
		
	}
	void OnClick () {
		user_yhq_tiaozhuan yh_tiao=GameObject.Find("user_yhq_tiaozhuan").GetComponent<user_yhq_tiaozhuan>();
		yh_tiao.sj_address=sj_address;
		yh_tiao.sjd_name=sjd_name;
		yh_tiao.sj_tel=sj_tel;
		yh_tiao.yhqID=yhqID;
		yh_tiao.xiaofeitishi=xiaofeitishi;
		yh_tiao.price=price;
		yh_tiao.riqi=riqi;
		yh_tiao.shiyongzhuantai=shiyongzhuantai;

		// Sent only after the copy, because tiaozhuan reads the copied fields.
		GameObject.Find("user_yhq_tiaozhuan").SendMessage("tiaozhuan");
	}
	void xianshiscan(){
		if(shanchu_anniu.activeSelf){
			shanchu_anniu.SetActive(false);
		}else{
			shanchu_anniu.SetActive(true);
		}

	}
}
