/*
 * Logs the user out. It clears the login flag and credentials on the Person_Msg of panduandenglu
 * and writes the same reset into person.xml. It then deletes three other cached XML files under
 * persistentDataPath if present, and finally sends ShowMsg to grzx_pdsfdl so that object can
 * redraw for the logged-out state.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class tuichudenglu : MonoBehaviour
{


	// Use this for initialization
	void Start ()
	{
	
	}
	 void  OnClick()
	 {
	    Person_Msg x1=GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		x1.shifoudenglu=false;         
        x1.username=" ";
        x1.pwd=" ";
        tuichuUpdateXml();

        string path = Application.persistentDataPath + "/city_tranform.xml";
        if (File.Exists(path))
        {
            File.Delete(path);
        }

        string path_sz = Application.persistentDataPath + "/shangcheng.xml";
        if (File.Exists(path_sz))
        {
            File.Delete(path_sz);
        }

        string net_path = Application.persistentDataPath + "/xyxx.xml"; 
        if(File.Exists(net_path))
        {
            File.Delete(net_path);
        }
                GameObject.Find("grzx_pdsfdl").SendMessage("ShowMsg");
	 }
     /// <summary>
     /// Only the shifoudl, username and pwd children of the root are rewritten, and other children
     /// are kept. If person.xml is absent, nothing is written.
     /// </summary>
     private void tuichuUpdateXml()
     {
         string xmlPath = Application.persistentDataPath + "/person.xml";   //获取本地路径
         if (File.Exists(xmlPath))                  //如果文件存在
         {
             XmlDocument xmlDoc = new XmlDocument();  //创建xml实例
             // A null resolver stops the loader from fetching external DTDs or entities that the
             // file refers to.
             xmlDoc.XmlResolver = null;
             xmlDoc.Load(xmlPath);                      //加载xml

             // The document root must be named person; otherwise SelectSingleNode returns null and
             // this line throws.
             XmlNodeList nodeList = xmlDoc.SelectSingleNode("person").ChildNodes;
             foreach (XmlElement xl1 in nodeList)
             {
                 if (xl1.Name == "shifoudl") { xl1.InnerText = "0"; }
                 if (xl1.Name == "username") { xl1.InnerText = " "; }
                 if (xl1.Name == "pwd") { xl1.InnerText = " "; }
             }
             //保存修改
             xmlDoc.Save(xmlPath);
             Debug.Log("UpdateXml OK!");
         }
     }
}
