/*
 * Minus button of a cart row: it lowers the stored count of each good whose good_id equals
 * gwcdan.goodId by one and saves the file. A count of 1 is left as it is. Each new value is copied
 * into the row's count field and both labels.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.XPath;

public class js_sp : MonoBehaviour {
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
						// For example, '3' becomes 2: the file gets '2', xs_uiL shows 'x 2' and
						// zj_la shows '2'. The scan continues past a match, so every good with
						// that id is lowered.
						int a= int.Parse(node.SelectSingleNode("count").InnerText.Trim());
						if(a==1){
							Debug.Log("bunengzaishaole");
						}else{
							a=a-1;
							node.SelectSingleNode("count").InnerText = a.ToString();
							xs_uiL.text="x "+a;
							gwcdan.count = a.ToString();
							zj_la.text =a.ToString();
						}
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
