/*
 * Claims a voucher on click. If the shared Person_Msg login component reports a signed-in user, it
 * posts a VoucherMake request with this CouponID and the username. It then opens the tishi panel
 * with a message chosen from the reply. Otherwise it asks the user to log in.
 */
using UnityEngine;
using System.Collections;

public class dianjilingqu_djq : MonoBehaviour {
	public string daijinquanID;
	public GameObject tishi;
	public UILabel tishixiaoxi;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator OnClick(){
		Person_Msg aaa = GameObject.Find ("panduandenglu").GetComponent<Person_Msg> ();
		if (aaa.shifoudenglu) {
			//        		添加态度优惠券  并提示信息为已成功获取，请到个人中心查看
			string username = aaa.username;
			dizhi url = new dizhi ();
			WWWForm form = new WWWForm ();
			form.AddField ("Key", url.key_jiekou);		
			form.AddField ("Type", "VoucherMake");	
			form.AddField ("CouponID", daijinquanID);
			form.AddField ("Uname", username);	

			WWW w1 = new WWW (url.jiekou , form);
			yield return w1;
			if (w1.error == null) {
				// Any reply containing "200" counts as success; every other successful reply is
				// reported as already holding an unused voucher of this type.
				if (w1.text.Contains ("200")) {
					tishi.SetActive (true);
					tishixiaoxi.text = "已成功获取，请到个人中心查看";
					Debug.Log ("yichenggong");
				} else {
					tishi.SetActive (true);
					tishixiaoxi.text = "你已有该类型的代金券未消费";
					Debug.Log ("aaaaaa");
				}
			} else {
				tishi.SetActive (true);
				tishixiaoxi.text = "网络错误，请重新点击";
				Debug.Log("网络错误，请重新点击");
			}


		} else {
			//					添加态度优惠券  并提示信息为请先登录
			tishi.SetActive (true);
			tishixiaoxi.text = "请先登录";
			Debug.Log ("没有登录");
		}
	}
}
