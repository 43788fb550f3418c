/*
 * Confirms a chosen region. On click it reads province, city and county from gengxin_banben, shows
 * the county in the title label and copies all three into the diqu_xinxi component on
 * quanjudizhi_xinxi. It makes sure person.xml exists in the persistent data folder, writes the
 * three values into it, then closes the prompt. createXml lays out the elements that UpdateXml
 * edits.
 */
using UnityEngine;
using System.Xml;
using LitJson;
using System.Xml.Serialization;
using System.IO;

public class queding_wzts : MonoBehaviour {
    public GameObject wzts;
    public UILabel title;
    public gengxin_banben bbgxxx;
    /// <summary>
    /// These keep the values read on click; UpdateXml's parameters of the same names hide them
    /// inside that method.
    /// </summary>
    private string sheng;
    private string shi;
    private string xian;
    void OnClick()
    {
        sheng = bbgxxx.sheng;
        shi = bbgxxx.shi;
        xian = bbgxxx.xian;
        // Only the county is displayed; the province and city are stored but not shown.
        title.text = xian;
        // This diqu_xinxi is the region that zp_jzgd later sends as Province, City and County.
        diqu_xinxi zhengtixinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
        zhengtixinxi.sheng = sheng;
        zhengtixinxi.shi = shi;
        zhengtixinxi.xian = xian;
        // The file is created only on first use. UpdateXml edits existing elements and creates
        // none, and it does nothing when the file is missing.
        if (!File.Exists(Application.persistentDataPath + "/person.xml"))
        {
            createXml();
        }
        UpdateXml(sheng, shi, xian);
        wzts.SetActive(false);
    }
    private void UpdateXml(string sheng, string shi, string xian)
    {
        string kk = Application.persistentDataPath + "/person.xml";
        if (File.Exists(kk))
        {
            XmlDocument document = new XmlDocument();//***创建一个新的XmlDocument对象
            document.Load(kk);//***为此XmlDocument加载指定的XML
            // Only direct children of the person root are visited. A sheng, shi or xian element
            // that is missing is not added.
            XmlNodeList nodeList = document.SelectSingleNode("person").ChildNodes;//***按标记名选择XmlNodeList中的所有节点点根据要求只选择person一个
            foreach (XmlElement xe in nodeList)
            {       //每一次循环出来一个具体的"子节点"*包括节点的属性内容
                if (xe.Name == "sheng")//按子节点属性的名字查找属性(还没有找到具体属性的内容)
                {
                    //具体属性的内容(将要改变的内容)
                    xe.InnerText = sheng;
                }
                else if (xe.Name == "shi")
                {
                    xe.InnerText = shi;
                }
                else if (xe.Name == "xian")
                {
                    xe.InnerText = xian;
                }
            }
            // Save overwrites person.xml in place with the edited tree.
            document.Save(kk);
            Debug.Log("UpdateXml OK!");
        }
    }
    /// <summary>
    /// Builds a person root with six children in fixed order. shifoudl is set to "0" and the other
    /// five are set to a single space. Nothing is written when the file already exists.
    /// </summary>
    public void createXml()
    {
        string kk = Application.persistentDataPath + "/person.xml";
        if (!System.IO.File.Exists(kk))
        {
            //****创建一个新的XmlDocument对象
            XmlDocument doc = new XmlDocument();
            //***创建指定名称的节点
            XmlElement element = doc.CreateElement("person");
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
            xian.InnerText = " ";
            //在某节点的子节点列表的末尾添加新节点
            element.AppendChild(shifoudl);
            element.AppendChild(username);
            element.AppendChild(pwd);
            element.AppendChild(sheng);
            element.AppendChild(shi);
            element.AppendChild(xian);
            doc.AppendChild(element);
            doc.Save(kk);
            Debug.Log("createXml OK!");
        }
    }
}
