/*
 * Plus button of a cart row: it raises the stored count of the good matching gwcdan.goodId by one,
 * with no upper limit. It copies the new value into the row's count field and both labels, then
 * saves the file.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.XPath;

public class zj_sp : MonoBehaviour {
	public gwcitem gwcdan;
	public UILabel xs_uiL;
	public UILabel zj_la;

	void OnClick(){
		string filepath = Application.persistentDataPath+"/goods.xml";
		if (File.Exists(filepath))
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(filepath);
			XmlNodeList goods = xmlDoc.SelectSingleNode("goods").ChildNodes;
			foreach (XmlElement node in goods)
			{
				foreach (XmlElement childNodes in node.ChildNodes)
				{
					if (childNodes.Name == "good_id" && childNodes.InnerText == gwcdan.goodId)
					{
						Debug.Log (node.SelectSingleNode("count").InnerText);
						int a= int.Parse(node.SelectSingleNode("count").InnerText.Trim());
						// For example, '2' becomes 3, shown as 'x 3' and '3'. The break below ends
						// only the inner loop, so later goods with the same id are raised too.
						a=a+1;
						node.SelectSingleNode("count").InnerText = a.ToString();
						gwcdan.count = a.ToString();
						xs_uiL.text="x "+a;
						zj_la.text =a.ToString();
						break;
					}
				}
			}
			xmlDoc.Save(filepath);
			Debug.Log("chengong");
		}

	}
	
	void Update () {
	
	}
}
