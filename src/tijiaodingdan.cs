/*
 * Submits the order form. A click disables its own collider, trims the buyer inputs and checks
 * name, phone and address in that order. It then builds a JSON order with one OrderList line from
 * dingdanxinshi's good fields and posts it as a ShopOrderDown request. On success it shows a hint,
 * waits, returns to the goods list and sends meiyoutujz to jz_goods; every outcome shows a message
 * in tishi.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class tijiaodingdan : MonoBehaviour {
	public UIInput u_name;
	public UIInput U_tel;
	public UIInput U_address;
	public UIInput beizhu;
	public UILabel count;
	public dingdanxinshi xinxi;
	public UILabel tishi;
	public GameObject zheye;
	public GameObject list_ye;
	public BoxCollider ziji;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator OnClick(){

		// The collider stays off while the request runs to block repeat taps, and each exit branch
		// below turns it back on.
		ziji.enabled=false;
		 string username=u_name.value.Trim();
		if(username.Contains("\"")){
			// Straight double quotes in the name, address and note become “ before they go into
			// the JSON text.
			username=username.Replace('"','“');
		}
		string usertel=U_tel.value.Trim();						
		string useraddress=U_address.value.Trim();
		if(useraddress.Contains("\"")){
			useraddress=useraddress.Replace('"','“');
		}
		string userbeizhu=beizhu.value.Trim();
		if(userbeizhu.Contains("\"")){
			userbeizhu=userbeizhu.Replace('"','“');
		}
		int shuliang=int.Parse(count.text.Trim());
		// The total is quantity times unit price plus the delivery fee once, e.g. 2*10+5 = 25.
		float zj=shuliang*float.Parse(xinxi.good_price.Trim())+float.Parse(xinxi.shop_transform_price.Trim());
		if(username==string.Empty||username==null){
			tishi.gameObject.SetActive(true);
			tishi.text="请填写用户名";
			ziji.enabled=true;
		}else if(usertel==string.Empty||usertel==null){
			ziji.enabled=true;
			tishi.gameObject.SetActive(true);
			tishi.text="联系方式为空";
		}else if(!RegexValidate("^(1|[0-1][0-9]*)$",usertel)){
			ziji.enabled=true;
			tishi.gameObject.SetActive(true);
			tishi.text="请填写正确的联系方式";
		}else if(useraddress==string.Empty||useraddress==null){		
			ziji.enabled=true;
			tishi.gameObject.SetActive(true);
			tishi.text="地址不能为空";
		}else{
			// The order number is the current tick count plus a random 0 to 999 and is written
			// into both the header and the line.
			int random_Id=UnityEngine.Random.Range(0,1000);
			long Seconds = System.DateTime.Now.Ticks;    
			long	dingdanhao=random_Id+Seconds;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			LitJson.JsonWriter writer = new LitJson.JsonWriter(sb);
			writer.WriteObjectStart();
				writer.WritePropertyName("订单号");
				writer.Write(dingdanhao);
				Person_Msg usermsg=GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
				writer.WritePropertyName("用户名");
				writer.Write(usermsg.username);
				writer.WritePropertyName("下单时间");
				writer.Write(System.DateTime.Now.ToString());
				writer.WritePropertyName("地址");
				writer.Write(useraddress);
				writer.WritePropertyName("电话");
				writer.Write(usertel);
				writer.WritePropertyName("备注");
				writer.Write(userbeizhu);
				writer.WritePropertyName("姓名");
				writer.Write(username);
				writer.WritePropertyName("产品总数");
				writer.Write(shuliang);
				writer.WritePropertyName("订单总价");
				writer.Write(zj);
				writer.WritePropertyName("OrderList");
				writer.WriteArrayStart();
						writer.WriteObjectStart();
							writer.WritePropertyName("订单号");
							writer.Write(dingdanhao);
							Debug.Log(dingdanhao);
							writer.WritePropertyName("产品ID");
							writer.Write(xinxi.goodid);
							writer.WritePropertyName("数量");
							writer.Write(shuliang);
							writer.WritePropertyName("单价");
							writer.Write(xinxi.good_price);			
							writer.WritePropertyName("总价");
							// The line total leaves out the fee: 25 - 5 = 20 in the example above.
							float danpin_zongjia=zj-float.Parse(xinxi.shop_transform_price.Trim());
							writer.Write(danpin_zongjia);
							writer.WritePropertyName("商家用户名");
							writer.Write(xinxi.shopid);
							writer.WritePropertyName("配送费");
							writer.Write(xinxi.shop_transform_price);
				
						writer.WriteObjectEnd();
					writer.WriteArrayEnd();
			
			writer.WriteObjectEnd();
			string aaa=sb.ToString();
			string tijia_zifuchuan=uncode(aaa);
			Debug.Log(tijia_zifuchuan);
			
			
			
			dizhi url=new dizhi();
			WWWForm form=new WWWForm();
			form.AddField("Key",url.key_jiekou);
			form.AddField("Type","ShopOrderDown");
			form.AddField("Josn",tijia_zifuchuan);
			WWW wq=new WWW(url.jiekou,form);
			yield return wq;
			Debug.Log(wq.text);
			if(wq.error==null){
				// As in the goods list, success means only that "200" appears in the reply.
				if((wq.text).Contains("200")){
					tishi.gameObject.SetActive(true);
					tishi.text="提交成功，请等待接单";
					yield return new WaitForSeconds(1.2f);
					ziji.enabled=true;
					list_ye.SetActive(true);
					// Sends meiyoutujz so that tiles on the list without a picture reload it.
					GameObject.Find("jz_goods").SendMessage("meiyoutujz");
					zheye.SetActive(false);
					
				}else{
					tishi.gameObject.SetActive(true);
					tishi.text="网络错误";
					ziji.enabled=true;
				}
			}else{
				tishi.gameObject.SetActive(true);
				tishi.text="网络错误，请重新提交";
				ziji.enabled=true;
			}
		}
	}
	
	bool RegexValidate(string regexString,string validateString){
		// The length is checked on the trimmed string before the regex, so the pattern only ever
		// sees 11-character input.
		if(validateString.Trim().Length==11){
			Regex stringRegex=new Regex(regexString);
			return stringRegex.IsMatch(validateString.Trim());
		}else{
			return false;
		}
	}
	string uncode(string str)
    {
        string outStr = "";
        Regex reg = new Regex(@"(?i)\\[uU]([0-9a-f]{4})");
        outStr = reg.Replace(str, delegate (Match m1){return ((char)System.Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();});
        return outStr;
    }
}
