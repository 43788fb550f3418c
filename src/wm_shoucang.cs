/*
 * Toggles whether the current user has a shop saved on the server. OnClick checks the login flag
 * on the Person_Msg found under panduandenglu. It then posts addcollect or delcollect depending on
 * soucang, while panduansc, started from pdsfsc, asks sercollect for the existing state. Each
 * successful reply updates soucang, scaixin's colour and scid, which a later delete sends back as
 * id.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;

//声明公共类
public class wm_shoucang : MonoBehaviour
{
    //声明bool类型变量

	public bool soucang;
	//声明UIsprite类型变量
	public UISprite scaixin;
    
	public GameObject tishi;
	//声明UIlabel类型变量
	public UILabel tishi_content;

	public wm_dp_sp shop_id;
	//获取碰撞体
	public BoxCollider ziji;

	public GameObject sc_tishi;
	public UILabel scts_content;

	//声明string类型变量
	public string scid=string.Empty;
	private void pdsfsc()
	{
		scid = string.Empty;
		soucang = false;
		// Grey (150/255 per channel) marks not saved and red marks saved, and the colour is set
		// alongside soucang.
		scaixin.color = new Color (150f / 255, 150f / 255, 150f / 255);
		ziji.enabled = true;
		StartCoroutine (panduansc ());
	}
	private void jzpd()
	{
	}
    IEnumerator OnClick()
    {  
		Person_Msg user_msg =GameObject.Find ("panduandenglu").GetComponent<Person_Msg> ();
		if (user_msg.shifoudenglu == true && soucang ==false) {
			// The collider is off while the request runs so repeated clicks cannot start
			// overlapping requests, and each branch below turns it back on.
			ziji.enabled = false;
			dizhi url = new dizhi ();
			//卸载表单用来向后台传值
			WWWForm form = new WWWForm ();
			form.AddField ("Key", url.key_jiekou);
			form.AddField ("Type", "addcollect");
			form.AddField ("Uid", user_msg.username);
			form.AddField ("sid", shop_id.shangjia_ID);
			WWW wq = new WWW (url.jiekou, form);
			yield return wq;
			Debug.Log (wq.text);
			if (wq.error == null) {
				// Success is judged only by the reply text containing 200 anywhere. The id from
				// the reply is kept in scid for the delcollect request.
				if (wq.text.Contains ("200")) { 
					soucang = true;
					ziji.enabled = true;
					scaixin.color = Color.red;
					//反序列化后台返回的json数据
					JsonData jd = JsonMapper.ToObject (wq.text);
					scid = (string)jd ["id"];

					sc_tishi.gameObject.SetActive (true);
					scts_content.text = "收藏成功";
				} else {
					sc_tishi.gameObject.SetActive (true);
					scts_content.text = "网络错误";
					ziji.enabled = true;
					soucang = false;
					scaixin.color = new Color (150f / 255, 150f / 255, 150f / 255);
				}
			} else {
				// On a transport error only the collider comes back; soucang and the colour keep
				// their earlier values.
				sc_tishi.gameObject.SetActive (true);
				scts_content.text = "网络错误";
				ziji.enabled = true;
			}
		} else if (user_msg.shifoudenglu == true && soucang == true) {
			//禁用单前的碰撞体组件
			ziji.enabled = false;
			dizhi url = new dizhi ();
			WWWForm form = new WWWForm ();
			form.AddField ("Key", url.key_jiekou);
			form.AddField ("Type", "delcollect");
			form.AddField ("id", scid);
			WWW wq = new WWW (url.jiekou, form);
			yield return wq;
			Debug.Log (wq.text);
			if (wq.error == null) {
				if (wq.text.Contains ("200")) {  
					soucang = false;
					ziji.enabled = true;
					scaixin.color = new Color (150f / 255, 150f / 255, 150f / 255);
					scid = string.Empty;

					sc_tishi.gameObject.SetActive (true);
					scts_content.text = "已取消";
				} else {
					sc_tishi.gameObject.SetActive (true);
					scts_content.text = "取消失败";
					ziji.enabled = true;
					soucang = true;
				}
			} else {
				sc_tishi.gameObject.SetActive (true);
				scts_content.text = "网络错误";
				ziji.enabled = true;
			}
	 	} else {
			sc_tishi.gameObject.SetActive (true);
			scts_content.text = "请先登录";
			Debug.Log ("没有登录");
		}
    }
    //检测是否收藏过
    IEnumerator panduansc()
    {
		Person_Msg user_msg =GameObject.Find ("panduandenglu").GetComponent<Person_Msg> ();
        //禁用碰撞盒的检测
        ziji.enabled=false;
        //获取访问网址类
        dizhi url=new dizhi();
        //创建表单借口用来传值
        WWWForm form=new WWWForm();
        form.AddField("Key",url.key_jiekou);
        form.AddField("Type","sercollect");
        form.AddField("Uid",user_msg.username);
		form.AddField ("sid", shop_id.shangjia_ID);
        WWW w1 =new WWW(url.jiekou,form);
        yield return w1;
		Debug.Log (shop_id.shangjia_ID+w1.text);
        //判断网络是否连接成功
        if(w1.error==null)
        {
			if (w1.text.Contains ("200")) { 
				soucang = true;
				ziji.enabled = true;
				scaixin.color = Color.red;
                //反序列化后台返回的json数据
                JsonData jd=JsonMapper.ToObject(w1.text);
                // Here scid is read from the sid key of the reply, unlike the id key used in the
                // add path.
                scid = (string)jd["sid"];
            }
            else
            {
				ziji.enabled = true;
				soucang = false;
				scaixin.color = new Color (150f / 255, 150f / 255, 150f / 255);
            }
        }
        else
        {
            ziji.enabled = true;
        }
    }
}
