/*
 * Holds one offer's text fields. chuandi shows the detail view, copies content, title, shop name
 * and phone onto jz_yhxxxq, sends it jiaza_gg, then hides the offer list.
 */
using UnityEngine;

public class dao_xiangqingye:MonoBehaviour
{

	public string shop_name;
	public string shop_address;
	public string xx_id;
	public string title;
	public string date;
	public string shop_tel;
	public string content;
	
	public GameObject yhq_list;
	public GameObject yhqxq;
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void chuandi ()
	{

		yhqxq.SetActive(true);
	
		jz_yhxxxq xinxi = GameObject.Find ("jz_yhxx_Camera").GetComponent<jz_yhxxxq> ();
		xinxi.gg_content=content;
		xinxi.title=title;
		xinxi.shop_name=shop_name;
		xinxi.shop_tel=shop_tel;
		GameObject.Find ("jz_yhxx_Camera").SendMessage("jiaza_gg");
		yhq_list.SetActive(false);
	}


}
