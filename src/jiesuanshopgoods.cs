/*
 * Checkout button: puts every scgood_duixiang under UIGrid_scgoods that has a positive count into
 * an order JSON. If any were found, it opens the order screen and passes the JSON and the shop's
 * fee, minimum, name and phone to jiazai_gwllist. Then it triggers that component's jz_list.
 */
using UnityEngine;
using System.Text;
using LitJson;
public class jiesuanshopgoods : MonoBehaviour {
	public GameObject goodlist;
	public GameObject gwl_list;

	void OnClick ()
	{
		int szd=0;
		scgood_duixiang[] aaa=GameObject.Find("UIGrid_scgoods").GetComponentsInChildren<scgood_duixiang>();
		int count=0;
		float zongjiage=0.0f;
		StringBuilder sb = new StringBuilder();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		writer.WritePropertyName("OrderList");
		// Resulting shape: {"OrderList":[{goodid, goodcount, singleprice, goodname,
		// goodtotleprice}], "ordercount": total units, "orderprice": total price}.
		writer.WriteArrayStart();
		
		foreach(scgood_duixiang jsdx in aaa)
		{
			if(jsdx.count>0)
			{
				szd++;
				writer.WriteObjectStart();
				writer.WritePropertyName("goodid");
				writer.Write(jsdx.goodid);
				writer.WritePropertyName("goodcount");
				writer.Write(jsdx.count);
				writer.WritePropertyName("singleprice");
				writer.Write(jsdx.singleprice);
				writer.WritePropertyName("goodname");
				writer.Write(jsdx.goodname);
				writer.WritePropertyName("goodtotleprice");
				// Example: count 3 and singleprice "2.5" give 7.5, which is added to orderprice,
				// while 3 is added to ordercount.
				float zje=jsdx.count*float.Parse(jsdx.singleprice.Trim());
				writer.Write(zje);
				
				
				
				
				writer.WriteObjectEnd();
				
				
				count=count+jsdx.count;
				zongjiage=zongjiage+zje;
			}
		}
		writer.WriteArrayEnd();
		writer.WritePropertyName("ordercount");
		writer.Write(count);
		writer.WritePropertyName("orderprice");
		writer.Write(zongjiage);
		
		writer.WriteObjectEnd();
		string jsonString = sb.ToString();
		// If no good is selected, the JSON is still built but nothing changes on screen.
		if(szd>0)
		{
			gwl_list.SetActive(true);
			BoxCollider tijiao_order=GameObject.Find("tijiao_order").GetComponent<BoxCollider>();
			tijiao_order.enabled=true;
			jzsc_shopgoods ixihangduix=GameObject.Find("jzsc_goods").GetComponent<jzsc_shopgoods>();
			jiazai_gwllist jzgwlist=GameObject.Find("jz_orderlist").GetComponent<jiazai_gwllist>();
			jzgwlist.json=jsonString;
			// A missing or blank fee or minimum becomes "0", so jiazai_gwllist can parse it as a
			// number.
			if(ixihangduix.peisongfei==null||ixihangduix.peisongfei.Trim()==string.Empty)
			{
				jzgwlist.shangjia_peisong="0";
			}else
			{
				jzgwlist.shangjia_peisong=ixihangduix.peisongfei.Trim();
				
			}
					if(ixihangduix.qsongjia==null||ixihangduix.qsongjia.Trim()==string.Empty)
			{
				jzgwlist.shangjiaqsj="0";
			}else
			{
				jzgwlist.shangjiaqsj=ixihangduix.qsongjia.Trim();
				
			}
			jzgwlist.shop_uname=ixihangduix.shop_uname;
			jzgwlist.shop_tel=ixihangduix.shop_tel;
			
			GameObject.Find("jz_orderlist").SendMessage("jz_list");
			goodlist.SetActive(false);
		}
	}
	void Update () {
	
	}
}
