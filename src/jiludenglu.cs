/*
 * Keeps an XML file named myname.xml in the app's persistent data folder, with a transforms root
 * that holds user elements. createXml writes the file with one user element only when no file
 * exists, UpdateXml rewrites the name attribute of each child of the root and saves the file, and
 * shanchuxml deletes the file.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class jiludenglu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    void UpdateXml(string yonghuming,string mima)          // 修改Xml方法
    {
        string filePath = Application.persistentDataPath + "/myname.xml";        // the file that createXml makes
        // Does nothing when the file is missing, so createXml has to run before this method can
        // record anything.
        if (File.Exists(filePath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs that the file
            // refers to.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            XmlNodeList nodeList = xmlDoc.SelectSingleNode("transforms").ChildNodes;   //获取节点

            
            // 修改属性值，修改节点
            foreach (XmlElement xe in nodeList)
            {
                // Every child of the root gets the same name; the loop casts each child to
                // XmlElement.
                xe.SetAttribute("name", yonghuming);
                // The password (mima) is not kept on the device.
                xe.SetAttribute("password", " ");
            }

            xmlDoc.Save(filePath);
            Debug.Log("UpdateXml OK!");
        }
    }

    public void createXml()                 // 创建xml文件
    {
        string filePath = Application.persistentDataPath + "/myname.xml";
        if (!File.Exists(filePath))
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlElement transformXml = xmlDoc.CreateElement("transforms");

            XmlElement userXml = xmlDoc.CreateElement("user");     // 创建普通节点，并为其赋值
            userXml.SetAttribute("id", "0");
            userXml.SetAttribute("name", "0");
            transformXml.AppendChild(userXml);
            //再把普通节点加入节点
            xmlDoc.AppendChild(transformXml);
            xmlDoc.Save(filePath);

            Debug.Log("createXml OK!");
        }

    }
    private void shanchuxml()
    {
        if (File.Exists(Application.persistentDataPath + "/myname.xml"))
        {
            File.Delete(Application.persistentDataPath + "/myname.xml");
        }
    }
}
