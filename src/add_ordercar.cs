/*
 * Adds the product shown in the detail panel to a cart stored as goods.xml under the persistent
 * data path. A click copies the product fields from the gwcxianshi component on goodsdetail_show.
 * If the file is missing, it creates the file with that product as its first good. If the file
 * exists, it counts goods with the same good_id and either shows a notice or appends a new good.
 * Each good holds shop_id, good_id, good_price, good_name, jianjie, pic, peisongfei and a count
 * starting at 1. Deletion removes every good whose id equals dengyushu, reloading and saving the
 * file for each removal.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.XPath;

public class add_ordercar : MonoBehaviour {
	
	public string dengyushu;
	public string shangjia_id;
	public string goodid;
	public string goodprice;
	public string goodname;
	public string goodjianjie;
	public string goodpic;
	public string sjpeisongfei;
	public UILabel tishi;
	/// <summary>
	/// Counts cart entries whose good_id matches the clicked product; both branches of the
	/// existing-file path reset it to 0 so the next click starts from zero.
	/// </summary>
	int shuliang=0;
	
	void Start () {}
	void Update () {}
	
	void OnClick(){
		// The fields are read at click time, so they hold whatever gwcxianshi last displayed;
		// goodsdetail_show must be active, because GameObject.Find only finds active objects.
		gwcxianshi gwcsp = GameObject.Find("goodsdetail_show").GetComponent<gwcxianshi>();
		goodid = gwcsp.goodid;
		shangjia_id = gwcsp.shopid;
		goodprice =gwcsp.good_price;
		goodname = gwcsp.good_name;
		goodpic = gwcsp.pic_url;
		sjpeisongfei = gwcsp.shop_transform_price;
		goodjianjie = gwcsp.jianjie;
		string filepath = Application.persistentDataPath+"/goods.xml";
		
		// With no file yet, creatXml writes this product as the only good, and no notice label is
		// shown on this path.
		if (!File.Exists(filepath))
		{
			creatXml();
		}else{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(filepath);
			XmlNode root  = xmlDoc.SelectSingleNode("goods");
			XmlNodeList appearances = root.SelectNodes("good");
			// Matching is an exact, case-sensitive comparison of the good_id element text with
			// goodid.
			for(int i=0;i<appearances.Count;i++)
			{
				string gID = appearances[i].SelectSingleNode("good_id").InnerText.ToString();
				if(gID==goodid){
					shuliang++;
				}
			}
			// Exactly one existing match shows the notice and leaves the file unchanged; any other
			// count appends a new good and shows the success text.
			if(shuliang==1){
				tishi.gameObject.SetActive(true);
				tishi.text="购物车已存在该商品";
				Debug.Log("youele");
				shuliang=0;
			}else{
				add_xml();
				shuliang=0;
				tishi.gameObject.SetActive(true);
				tishi.text = "加入购物车成功";
			}
		}
	}
	void add_good(){
		goodid=goodid+"3";
		add_xml();
	}
	
	/// <summary>
	/// Appends one good built from the current fields to the goods root and rewrites the whole
	/// file; it does nothing when the file is missing, so the file must exist first.
	/// </summary>
	void add_xml()
	{
		string filepath = Application.persistentDataPath+"/goods.xml";
		if (File.Exists(filepath))
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(filepath);
			XmlNode root  = xmlDoc.SelectSingleNode("goods");
			
			XmlElement e = xmlDoc.CreateElement("good");
			
			XmlElement el2 = xmlDoc.CreateElement("shop_id");
			el2.InnerText=shangjia_id;
			XmlElement el3 = xmlDoc.CreateElement("good_id");
			el3.InnerText=goodid;
			XmlElement el4 = xmlDoc.CreateElement("good_price");
			el4.InnerText=goodprice;
			XmlElement el5 = xmlDoc.CreateElement("good_name");
			el5.InnerText=goodname;
			XmlElement el8 = xmlDoc.CreateElement("jianjie");
			el8.InnerText =goodjianjie;
			XmlElement el9 = xmlDoc.CreateElement("pic");
			el9.InnerText =goodpic;
			XmlElement el11 = xmlDoc.CreateElement("peisongfei");
			el11.InnerText =sjpeisongfei;
			XmlElement el12 = xmlDoc.CreateElement("count");
			// Every new entry starts at count 1; zj_sp and js_sp raise and lower it later.
			el12.InnerText ="1";
			
			e.AppendChild(el2);
			e.AppendChild(el3);
			e.AppendChild(el4);
			e.AppendChild(el5);
			e.AppendChild(el8);
			e.AppendChild(el9);
			e.AppendChild(el11);
			e.AppendChild(el12);
			root.AppendChild(e);
			
			xmlDoc.AppendChild(root);
			xmlDoc.Save(filepath);
			Debug.Log("AddXml OK!");
		}
		
	}
	
	//创建XML文件
	void creatXml()
	{
		// Builds a new document with a goods root holding one good, using the same child order as
		// add_xml, and saves only when no file exists, so an existing cart is not overwritten.
		string filepath = Application.persistentDataPath+"/goods.xml";
		//文件目录路径不存在则新增一个
		if (!File.Exists(filepath))
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement root = xmlDoc.CreateElement("goods");
			XmlElement e = xmlDoc.CreateElement("good");
			XmlElement el2 = xmlDoc.CreateElement("shop_id");
			el2.InnerText=shangjia_id;
			XmlElement el3 = xmlDoc.CreateElement("good_id");
			el3.InnerText=goodid;
			XmlElement el4 = xmlDoc.CreateElement("good_price");
			el4.InnerText=goodprice;
			XmlElement el5 = xmlDoc.CreateElement("good_name");
			el5.InnerText=goodname;
			XmlElement el8 = xmlDoc.CreateElement("jianjie");
			el8.InnerText =goodjianjie;
			XmlElement el9 = xmlDoc.CreateElement("pic");
			el9.InnerText =goodpic;
			XmlElement el11 = xmlDoc.CreateElement("peisongfei");
			el11.InnerText =sjpeisongfei;
			XmlElement el12 = xmlDoc.CreateElement("count");
			el12.InnerText ="1";
			
			e.AppendChild(el2);
			e.AppendChild(el3);
			e.AppendChild(el4);
			e.AppendChild(el5);
			e.AppendChild(el8);
			e.AppendChild(el9);
			e.AppendChild(el11);
			e.AppendChild(el12);
			root.AppendChild(e);
			//往文档中加入根
			xmlDoc.AppendChild(root);
			
			xmlDoc.Save(filepath);
			Debug.Log ("createXml OK!");
		}
	}
	
	
	//删除商品列表xml的某项的数据
	void delete_good()
	{
		string filepath = Application.persistentDataPath+"/goods.xml";
		if(File.Exists(filepath))
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(filepath);
			XmlNode root  = xmlDoc.SelectSingleNode("goods");
			XmlNodeList appearances = root.SelectNodes("good");
			Debug.Log("bbbbbb");
			for(int i=appearances.Count-1;i>=0;i--)
			{
				
				string gID = appearances[i].SelectSingleNode("good_id").InnerText.ToString();
				if(gID==dengyushu){
					// dele_good reloads the file each time, so the loop runs from the end: a removal
					// leaves the indexes before it unchanged.
					dele_good(i);
				}
			}
		}
	}




	/// <summary>
	/// Removes the a-th good (0-based, in document order) from a fresh load of the file and saves
	/// it; a must be a valid index into the file's current list of goods.
	/// </summary>
	void dele_good(int a)
	{
		string filepath = Application.persistentDataPath+"/goods.xml";
		Debug.Log ("aaaaaa");
		if (File.Exists(filepath))
		{
			
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(filepath);
			XmlNode root  = xmlDoc.SelectSingleNode("goods");
			XmlNodeList appearances = root.SelectNodes("good");

			root.RemoveChild(appearances[a]);
			xmlDoc.Save(filepath);
			Debug.Log(a+":succed");
			
		}
		
		
	}


}
