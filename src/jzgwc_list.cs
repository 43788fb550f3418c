/*
 * Rebuilds the cart list from goods.xml. It clears the UIGrid_gwc children and waits 0.2 s. It
 * then instantiates one shangcheng/ordercar_item prefab per good, names them item1, item2 and so
 * on, and fills each row's labels and its gwcitem fields. A missing or empty cart shows a hint
 * instead. Other scripts find rows by these names, so the names must stay unique.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

public class jzgwc_list : MonoBehaviour {
	
	public UIGrid grid;
	public UIPanel xilaliebiao;
	int count = 1;
	public UILabel tishi;

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	//载入购物车列表
	IEnumerator jzgwclist(){
		tishi.gameObject.SetActive(false);
		// Resets the scroll panel's clip offset and position to the origin so the rebuilt list
		// starts unscrolled.
		xilaliebiao.clipOffset = new Vector2 (0, 0);
		xilaliebiao.gameObject.transform.localPosition = new Vector3 (0, 0, 0);
		GameObject sp_list = GameObject.Find ("UIGrid_gwc");
		if (sp_list.transform.childCount > 0) {
			// Destroy takes effect at frame end, so the child count stays stable in this loop. The
			// 0.2 s wait lets old rows go before new rows are looked up by name.
			for( int i=0;i<sp_list.transform.childCount;i++){
				GameObject name =sp_list.transform.GetChild(i).gameObject;
				Destroy(name);
			}
		}
		yield return new WaitForSeconds(0.2f);
		string filepath = Application.persistentDataPath+"/goods.xml";
		if (!File.Exists(filepath))
		{
			tishi.gameObject.SetActive(true);
			tishi.text="购物车为空";
		}else{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(filepath);
			XmlNode root  = xmlDoc.SelectSingleNode("goods");
			XmlNodeList appearances = root.SelectNodes("good");
			if(appearances.Count==0)
			{
				tishi.gameObject.SetActive(true);
				tishi.text="购物车为空";
			}else{
				// Rows are numbered from 1, so the third good becomes item3.
				count = 1;
				for(int i=0;i<appearances.Count;i++)
				{
					// The prefab needs price, xianshi_count and name children and a gwcitem
					// component, each found by path under the new row name.
					GameObject gwcl = (GameObject)Instantiate( Resources.Load("shangcheng/ordercar_item")); 
					gwcl.name = "item"+count;
					gwcl.transform.parent =GameObject.Find("UIGrid_gwc").transform;
					GameObject itemm = GameObject.Find(gwcl.name);
					UILabel jiage = GameObject.Find(gwcl.name+"/price").GetComponent<UILabel>();
					jiage.text="￥ "+appearances[i].SelectSingleNode("good_price").InnerText.ToString();
					UILabel shul = GameObject.Find(gwcl.name+"/xianshi_count").GetComponent<UILabel>();
					shul.text="x "+appearances[i].SelectSingleNode("count").InnerText.ToString();
					UILabel name_l = GameObject.Find(gwcl.name+"/name").GetComponent<UILabel>();
					name_l.text =appearances[i].SelectSingleNode("good_name").InnerText.ToString();
					
					gwcitem cc =  GameObject.Find(gwcl.name).GetComponent<gwcitem>();
					cc.goodId = appearances[i].SelectSingleNode("good_id").InnerText.ToString();
					cc.goodprice = appearances[i].SelectSingleNode("good_price").InnerText.ToString();
					cc.picurl = appearances[i].SelectSingleNode("pic").InnerText.ToString();
					cc.count = appearances[i].SelectSingleNode("count").InnerText.ToString();
					cc.peisongfei = appearances[i].SelectSingleNode("peisongfei").InnerText.ToString();
					cc.shop_username = appearances[i].SelectSingleNode("shop_id").InnerText.ToString();
					cc.name = appearances[i].SelectSingleNode("good_name").InnerText.ToString();
					// Each row is first placed far off-screen; the grid's reposition flag then
					// moves it to its slot.
					itemm.transform.localPosition= new Vector3(1000, 10000, 0);
					itemm.transform.localScale = new Vector3(1, 1, 1);
					count = count + 1;
					grid.repositionNow = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Sent by a row being deleted: it waits 0.15 s until the destroyed row is gone, then
	/// repositions the grid.
	/// </summary>
	IEnumerator shuaxin(){
		yield return new WaitForSeconds(0.15f);
		grid.repositionNow = true;
	}
}
