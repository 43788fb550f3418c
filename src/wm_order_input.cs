using UnityEngine;

/// <summary>
/// The takeout pay page (ordercar_pay): the cart JSON, the delivery flag and fee, and the payment method.
/// </summary>
public class wm_order_input : MonoBehaviour {
	public string json;
	public string shifo_peisong;
	public string peisong_price;
	// "zfbzf" Alipay, "wxzf" WeChat Pay, "hdfk" cash on delivery.
	public string zhifufangshi = string.Empty;
}
