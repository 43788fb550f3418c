/*
 * Shows a takeout order's total on the pay page, checks the page when tapped, then submits the
 * order and starts the chosen payment. jiazai parses the cart JSON in json and sets
 * order_totleprice, which tijiao_dingdan and chuanjiandd later reuse, so jiazai has to run before
 * a submit. OnClick only validates the page and then hands over to queren by sending it
 * xinxi_queding. The tijiao_dingdan coroutine posts the order JSON built by chuanjiandd and, on a
 * good reply, starts WeChat or Alipay payment or goes straight to OnPaySuccess, which shows the
 * success page in place of this one.
 */
using UnityEngine;
using System.Collections;
using LitJson;

/// <summary>
/// The takeout pay page (ordercar_pay): the cart JSON, the delivery flag and fee, and the payment method.
/// A tap on it checks the page and asks tijiao_dingdan to confirm; tijiao_dingdan submits the order.
/// </summary>
public class wm_order_input : MonoBehaviour {
	public string json;
	public string shifo_peisong;
	public string peisong_price;
	// "zfbzf" Alipay, "wxzf" WeChat Pay, "hdfk" cash on delivery.
	public string zhifufangshi = string.Empty;

	public UILabel dingdan_xinxi;
	public GameObject daodenglu;
	public tijiao_dingdan queren;
	public UILabel tishi;
	public GameObject chenggongye;
	public GameObject zheliye;
	private string dd_num;
	private float order_totleprice;

	/// <summary>
	/// Shows the order; with no one logged in the login button (daodenglu) is shown instead of the user.
	/// </summary>
	void jiazai()
	{
		Person_Msg user_msg = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		daodenglu.SetActive(!user_msg.shifoudenglu);
		tishi.gameObject.SetActive(false);
		JsonData jd = JsonMapper.ToObject(json);
		order_totleprice = float.Parse(jd["order_price"].ToString());
		if (shifo_peisong.Contains("否"))
		{
			// The delivery fee is added only when shifo_peisong contains "否"; for example, an
			// order_price of 30 and a peisong_price of 5 give 35.
			order_totleprice = order_totleprice + float.Parse(peisong_price);
		}
		// The label shows the seller name, a newline, then the dish count and total, for example
		// "2 份美食    ¥35".
		dingdan_xinxi.text = (string)jd["sellername"] + "\n" + jd["goods_count"].ToString() + " 份美食    ¥" + order_totleprice;
	}

	/// <summary>
	/// The checks run in order, and the first one that fails leaves its message showing in tishi:
	/// login first, then the address and phone typed in queren, then a payment method.
	/// </summary>
	void OnClick()
	{
		Person_Msg user_msg = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		tishi.gameObject.SetActive(true);
		if (!user_msg.shifoudenglu)
		{
			tishi.text = "请先登录";
		}
		else if (queren.dizhi.value.Trim() == string.Empty || queren.tel.value.Trim() == string.Empty)
		{
			tishi.text = "请填写用户信息";
		}
		else if (zhifufangshi == string.Empty)
		{
			tishi.text = "请选择支付方式";
		}
		else
		{
			tishi.gameObject.SetActive(false);
			queren.tishi.SetActive(true);
			queren.gameObject.SendMessage("xinxi_queding");
		}
	}

	IEnumerator tijiao_dingdan()
	{
		BoxCollider zijide = gameObject.GetComponent<BoxCollider>();
		// The collider stays off until the reply arrives, whether it succeeds or fails, so the
		// order can't be sent a second time while it is waiting.
		zijide.enabled = false;
		// Format "N" gives 32 hex digits with no hyphens, here in upper case.
		dd_num = System.Guid.NewGuid().ToString("N").ToUpper();
		//支付宝最长15位
		if (zhifufangshi == "zfbzf")
		{
			// Drops the first digit and keeps the next 15.
			dd_num = dd_num.Substring(1, 15);
		}
		dizhi url = new dizhi();
		WWWForm form = new WWWForm();
		form.AddField("Key", url.key_jiekou);
		form.AddField("Type", "UserOrderDown");
		form.AddField("Josn", chuanjiandd(dd_num));
		WWW wq = new WWW(url.jiekou, form);
		yield return wq;
		zijide.enabled = true;
		// Success is judged only by the reply text containing "200" anywhere in it.
		if (wq.error == null && wq.text.Contains("200"))
		{
			if (zhifufangshi == "wxzf")
			{
				// The total goes over in hundredths, rounded, so 35.5 gives 3550.
				UnitySocial.Instance.WXPay("YOUR_WX_APP_ID", "YOUR_WX_MCH_ID", "YOUR_WX_API_KEY", "YOUR_WX_APP_SECRET",
					"外卖订单", "http://203.0.113.10:82/example/shop_result.aspx", (int)System.Math.Round(order_totleprice * 100), dd_num,
					gameObject.name, "OnPaySuccess");
			}
			else if (zhifufangshi == "zfbzf")
			{
				UnitySocial.Instance.AliPay("YOUR_ALIPAY_PARTNER_ID", "YOUR_ALIPAY_RSA_PRIVATE_KEY", "seller@shop.example",
					"lorvanix", "外卖订单", order_totleprice, "http://shop.example/shop_url.aspx", dd_num,
					gameObject.name, "OnPaySuccess");
			}
			else
			{
				// Cash on delivery, or any other method string, goes straight to the success page
				// with no payment step.
				OnPaySuccess(string.Empty);
			}
		}
		else
		{
			tishi.gameObject.SetActive(true);
			tishi.text = "网络错误";
		}
	}

	public void OnPaySuccess(string message)
	{
		// The payment callback's message is not read.
		chenggongye.SetActive(true);
		zheliye.SetActive(false);
	}

	//创建订单: the cart lines with a count, the address and phone typed on the page
	string chuanjiandd(string dingdhao)
	{
		JsonData jd = JsonMapper.ToObject(json);
		Person_Msg span = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		writer.WritePropertyName("订单号");
		writer.Write(dingdhao);
		writer.WritePropertyName("用户名");
		writer.Write(span.username);
		writer.WritePropertyName("下单时间");
		writer.Write(System.DateTime.Now.ToString());
		writer.WritePropertyName("地址");
		writer.Write(queren.dizhi.value.Trim());
		writer.WritePropertyName("电话");
		writer.Write(queren.tel.value.Trim());
		writer.WritePropertyName("商家ID");
		writer.Write(jd["seller_ID"].ToString());
		writer.WritePropertyName("商家店名");
		writer.Write(jd["sellername"].ToString());
		writer.WritePropertyName("支付状态");
		writer.Write(zhifufangshi == "hdfk" ? "货到付款" : "未付款");
		writer.WritePropertyName("产品总数");
		writer.Write(int.Parse(jd["goods_count"].ToString()));
		writer.WritePropertyName("订单总价");
		// This is the total worked out in jiazai, with any delivery fee included.
		writer.Write(order_totleprice);
		writer.WritePropertyName("OrderList");
		writer.WriteArrayStart();
		JsonData jdItems = jd["OrderList"];
		for (int i = 0; i < jdItems.Count; i++)
		{
			// Lines with a count of 0 or less are left out, so counts of 2, 0 and 1 write two
			// lines.
			if (int.Parse(jdItems[i]["msgcount"].ToString()) > 0)
			{
				writer.WriteObjectStart();
				writer.WritePropertyName("信息ID");
				writer.Write(jdItems[i]["MSGID"].ToString());
				writer.WritePropertyName("商品名称");
				writer.Write(jdItems[i]["MSG_Name"].ToString());
				writer.WritePropertyName("数量");
				writer.Write(jdItems[i]["msgcount"].ToString());
				writer.WritePropertyName("单价");
				writer.Write(jdItems[i]["singeprice"].ToString());
				writer.WritePropertyName("总价");
				writer.Write(jdItems[i]["totleprice"].ToString());
				writer.WriteObjectEnd();
			}
		}
		writer.WriteArrayEnd();
		writer.WriteObjectEnd();
		return sb.ToString();
	}
}
