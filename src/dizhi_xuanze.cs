/*
 * Handles a click on a district choice. It finds the city ID for shi in the text asset testTxt and
 * pushes the choice into diqu_xinxi and into the weather component on tianqi_Button. It then
 * stores the choice in person.xml and swaps the picker for the main page. The main page is
 * activated before the Find calls on tianqi_Button and choiceCITY, because Find returns only
 * active objects.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
public class dizhi_xuanze : MonoBehaviour {
    public TextAsset testTxt;
    public GameObject dizhixuanze;
    public GameObject zhujiemian;
    string sheng = "河南省";
    /// <summary>
    /// Matched as a substring against the entries of testTxt, and stored in the file with 市
    /// appended.
    /// </summary>
    public string shi="许昌";
    public string xianqu="魏都区";

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        // testTxt is read as entries separated by ';', each holding text, then ':', then the ID;
        // an entry "X:123" that contains shi sets CityID to "123". The loop does not stop at a
        // match, so the last matching entry wins. With no match, CityID keeps its fallback and
        // diqu_xinxi is not touched. Each matching entry needs a ':' or index 1 is out of range.
        string txtStr = testTxt.text;
        string[] split = Regex.Split(txtStr, ";", RegexOptions.IgnoreCase);
        string CityID = "101180401";
        for (int i = 0; i < split.Length; i++)
        {
            if (split[i].Contains (shi))
            {
                string[] splitjiegou2 = Regex.Split(split[i], ":", RegexOptions.IgnoreCase);
                CityID = splitjiegou2[1];

                diqu_xinxi diquXInxi =GameObject.Find ("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
                diquXInxi.sheng = "河南省";
                diquXInxi.shi = shi;
                diquXInxi.xian =xianqu;
                diquXInxi.CityID = CityID;
            }
        }
        

        zhujiemian.SetActive(true);

        tianqi_jz jiazaigj = GameObject.Find("tianqi_Button").GetComponent<tianqi_jz>();
        jiazaigj.chengshiID = CityID;
        jiazaigj.sf_jztq = true;
        UILabel chengshimingcheng = GameObject.Find("choiceCITY").GetComponent<UILabel>();
        chengshimingcheng.text = xianqu;
        string paths = Application.persistentDataPath + "/person.xml";
        // UpdateXml skips a missing file, so the blank skeleton is made first.
        if (!File.Exists (paths))
        {
            
            createXml();
            
        }
        UpdateXml( "河南省",shi ,xianqu);
        StopAllCoroutines();
        GameObject.Find("sangegg").SendMessage("jiazai_gg_Pic");
        
        dizhixuanze.SetActive(false);

    }
    /// <summary>
    /// The province is always written as the fixed name. shi is the parameter with 市 appended ("A"
    /// becomes "A市"), and xian comes from the field xianqu. Other elements, including the login
    /// data, are left as they are.
    /// </summary>
    void UpdateXml(string sheng,string shi,string xian)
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
                    xe.InnerText = "河南省";
                }
                else if (xe.Name == "shi")
                {
                    xe.InnerText = shi + "市";
                }
                else if (xe.Name == "xian")
                {
                    xe.InnerText = xianqu;
                }

            }
            doc.Save(path1);
            Debug.Log("UpdateXml OK!");
        }

    }
    public void createXml()
    {
        string path1 = Application.persistentDataPath + "/person.xml";
        if (!File.Exists(path1))
        {
            XmlDocument doc = new XmlDocument();  //创建xml文档    

            XmlElement root = doc.CreateElement("person");  //创建父节点  
            XmlElement shifoudl = doc.CreateElement("shifoudl");
            shifoudl.InnerText = "0";

            XmlElement username = doc.CreateElement("username");
            username.InnerText = " ";

            XmlElement pwd = doc.CreateElement("pwd");
            pwd.InnerText = " ";

            XmlElement sheng = doc.CreateElement("sheng");
            sheng.InnerText = " ";

            XmlElement shi = doc.CreateElement("shi");
            shi.InnerText = " ";

            XmlElement xian = doc.CreateElement("xian");
            xian.InnerText =" ";

            root.AppendChild(shifoudl);
            root.AppendChild(username);  //父节点与儿子结点相关联  
            root.AppendChild(pwd);  //父节点与儿子结点相关联 
            root.AppendChild(sheng);  //父节点与儿子结点相关联 
            root.AppendChild(shi);  //父节点与儿子结点相关联 
            root.AppendChild(xian);  //父节点与儿子结点相关联 
            doc.AppendChild(root);
            doc.Save(path1);  //保存到指定路径  
            Debug.Log("createXml OK!");
        }

    }
}
