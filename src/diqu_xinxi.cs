/*
 * Holds the current province, city, district and CityID, and shows the district in a label. Start
 * seeds person.xml with fixed default names when the file is missing, or else reads the names back
 * from it. Only then does it send ShowMsg to panduandenglu, so the file exists by that call.
 * dizhi_xuanze writes new values into these fields when a city is picked.
 */
using UnityEngine;
using System.IO;
using System.Xml;
public class diqu_xinxi : MonoBehaviour {
    public string sheng;
    public string shi;
    public string xian;
    /// <summary>
    /// Not set by Start or read from the file; it is filled in only from outside, as dizhi_xuanze
    /// does.
    /// </summary>
    public string CityID;
    public UILabel xianshixianqu;
	// Use this for initialization
	void Start () {
        string path1 = Application.persistentDataPath + "/person.xml";
        if (!File.Exists(path1))
        {
            sheng = "河南省";
            shi = "许昌市";
            xian = "魏都区";
            createXml();
           
        }
        else
        {
            updateXml();
        }
        GameObject.Find("panduandenglu").SendMessage("ShowMsg");
       
	}
	/// <summary>
	/// Sets the label even when the file already exists. Unlike the other copies of this skeleton,
	/// the three region elements get the default names instead of blanks, so a first start already
	/// has a stored region.
	/// </summary>
	public  void createXml()
	  {
        xianshixianqu.text = "魏都区";
		string path1 = Application.persistentDataPath + "/person.xml";
		if (!File.Exists(path1)) 
		{
			XmlDocument doc = new XmlDocument ();  //创建xml文档    

			XmlElement root = doc.CreateElement ("person");  //创建父节点  
			XmlElement shifoudl = doc.CreateElement ("shifoudl");
			shifoudl.InnerText = "0";

			XmlElement username = doc.CreateElement ("username");
			username.InnerText =" ";

			XmlElement pwd = doc.CreateElement ("pwd");
			pwd.InnerText = " ";

			XmlElement sheng = doc.CreateElement ("sheng");
			sheng.InnerText ="河南省";

			XmlElement shi = doc.CreateElement ("shi");
			shi.InnerText ="许昌市";

			XmlElement xian = doc.CreateElement ("xian");
			xian.InnerText = "魏都区";

			root.AppendChild (shifoudl);
			root.AppendChild (username);  //父节点与儿子结点相关联  
			root.AppendChild (pwd);  //父节点与儿子结点相关联 
			root.AppendChild (sheng);  //父节点与儿子结点相关联 
			root.AppendChild (shi);  //父节点与儿子结点相关联 
			root.AppendChild (xian);  //父节点与儿子结点相关联 
			doc.AppendChild (root);
			doc.Save (path1);  //保存到指定路径  
			Debug.Log ("createXml OK!");
		}

	}
    /// <summary>
    /// Copies sheng, shi and xian from the file into the fields and puts the xian text in the
    /// label; an element missing from the file leaves its field unchanged.
    /// </summary>
    void updateXml()
    {
        string path1 = Application.persistentDataPath + "/person.xml";
       

        if (File.Exists(path1))
        {
            XmlDocument doc = new XmlDocument();  //新建xml文档
            doc.Load(path1);  //加载xml文件
            XmlNodeList personlist = doc.SelectSingleNode("person").ChildNodes;  //得到person所有节点列表  
            foreach (XmlElement xe in personlist)//遍历该节点列表
            {       
                if (xe.Name == "sheng")
                {
                    sheng=xe.InnerText ;
                }
                if (xe.Name == "shi")
                {
                    shi=xe.InnerText ;
                }
                if (xe.Name == "xian")
                {
                    xian=xe.InnerText;
                    xianshixianqu.text =xe.InnerText;
                }
            }                  
        }         	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
