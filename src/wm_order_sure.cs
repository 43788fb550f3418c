using UnityEngine;

/// <summary>
/// The cart line of one dish row (its child order_tosure): which dish, how many, at what price.
/// </summary>
public class wm_order_sure : MonoBehaviour {
	public string sp_id;
	public string sp_name;
	public string sing_price;
	public int count;
	public string totle_price;
}
