/*
 * This is a QQ login button that hides itself when QQ is not installed; on click it asks
 * UnitySocial to log in and call OnQQLoginSuccess. The callback cuts the openid out of the
 * message, deletes three cached XML files, and posts the openid with typeapid 1 to the dizhi login
 * endpoint. If the reply contains "200", its uid is written into person.xml and Person_Msg, and
 * Button_Login receives tiaozhuan. A request error or any other reply shows tishi with a network
 * error.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using LitJson;
public class qq_login : MonoBehaviour {
    public GameObject tishi;//错误提示

    void Start()
    {
        // A false result deactivates this button at startup, so it cannot be clicked.
        bool flag = UnitySocial.Instance.IsQQInstalled();     
       
        if (!flag)
        {
            this.gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        QQLogin();
    }
 
    private void QQLogin()
    {
        // to_login is the only coroutine this component starts, so this cancels a login request
        // still in flight from an earlier click.
        StopAllCoroutines();
        // The object name and the callback method name are passed as strings, so renaming either
        // without changing this call leaves them out of step.
        UnitySocial.Instance.QQLogin("YOUR_QQ_APP_ID", this.gameObject.name, "OnQQLoginSuccess");
    }

    public void OnQQLoginSuccess(string message)
    {
        string s = message;
        // The openid is everything from the index of "&open" plus 7 to the end of the string.
        // Example: with "&open" at index 3, the cut starts at index 10. If "&open" is absent,
        // IndexOf gives -1 and the cut starts at index 6.
        int openidindex = s.IndexOf("&open");
        int openidlen = s.IndexOf("&", (openidindex + 1));
        s = s.Substring(openidindex + 7, s.Length - openidindex - 7);
        //清空缓存数据
        string spath = Application.persistentDataPath + "/city_tranform.xml";
        if (File.Exists(spath))
        {
            File.Delete(spath);
        }
        //清空缓存数据
        string spath1 = Application.persistentDataPath + "/shangcheng.xml";
        if (File.Exists(spath1))
        {
            File.Delete(spath1);
        }
        //清空缓存数据
        string spath2 = Application.persistentDataPath + "/xyxx.xml";
        if (File.Exists(spath2))
        {
            File.Delete(spath2);
        }
        // The cache files are deleted before the request starts, whether or not the login then
        // succeeds.
        StartCoroutine(to_login(s));
    }

    IEnumerator to_login( string openid)
    {
		dizhi url = new dizhi();

        // The fields sent are: Key from dizhi.key_jiekou, Type Login2, and part carrying the
        // openid. typeapid is 1 here, 3 in wb_login and 2 in wx_login.
        WWWForm wt = new WWWForm();
        wt.AddField("Key", url.key_jiekou);
        wt.AddField("Type", "Login2");
        wt.AddField("part", openid);
        wt.AddField("typeapid", "1");

        WWW wq = new WWW(url.jiekou, wt);
        yield return wq;
        if (wq.error == null)
        {
            // Any body containing "200" counts as success, so the text must then parse as JSON
            // with a uid key, or ToObject or the indexer throws.
            if (wq.text.Contains("200"))
            {
                JsonData jd = JsonMapper.ToObject(wq.text);//解析json格式       
                string username = jd["uid"].ToString();
                // The file is created only when missing, so UpdateXml has a file to edit and an
                // existing file keeps its sheng, shi and xian.
                if (!File.Exists(Application.persistentDataPath + "/person.xml"))
                {
                    createXml();
                }

                UpdateXml(username);
                // Person_Msg on panduandenglu is updated in memory alongside the file.
                // Button_Login must be active for Find to reach it.
                Person_Msg gerenxinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
                gerenxinxi.shifoudenglu = true;
                gerenxinxi.username = username;
                GameObject.Find("Button_Login").SendMessage("tiaozhuan");
            }
            else
            {
                tishi.SetActive(true);
                tishi.GetComponentInChildren<UILabel>().text = "网络错误";

            }

        }
        else
        {
            tishi.SetActive(true);
            tishi.GetComponentInChildren<UILabel>().text = "网络错误";
        }

    }



    //更新配置文件
    private void UpdateXml(string yonghuming)
    {
        // Sets shifoudl to "1" and username to the uid in an existing person.xml and leaves the
        // other elements as they are. Nothing is written when the file is missing.
        string xmlpath = Application.persistentDataPath + "/person.xml";
        if (File.Exists(xmlpath))
        {

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(xmlpath);

            XmlNodeList nodeList = xmlDoc.SelectSingleNode("person").ChildNodes;
            foreach (XmlElement xe in nodeList)
            {
                if (xe.Name == "shifoudl")
                {
                    xe.InnerText = "1";
                }
                else if (xe.Name == "username")
                {
                    xe.InnerText = yonghuming;
                }
            }
            xmlDoc.Save(xmlpath);
            Debug.Log("UpdateXml OK!");
        }


    }


    //创建配置文件
    public void createXml()
    {
        //产生数据XML文件结构
        string path = Application.persistentDataPath + "/person.xml";

        // Builds a fresh person.xml: shifoudl "0", a single-space username and pwd, and default
        // sheng, shi and xian. An existing file is left untouched.
        if (!File.Exists(path))
        {

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement person = xmlDoc.CreateElement("person");
            XmlElement shifoudl = xmlDoc.CreateElement("shifoudl");
            shifoudl.InnerText = "0";
            XmlElement username = xmlDoc.CreateElement("username");
            username.InnerText = " ";
            XmlElement pwd = xmlDoc.CreateElement("pwd");
            pwd.InnerText = " ";
            XmlElement sheng = xmlDoc.CreateElement("sheng");
            sheng.InnerText = "河南省";
            XmlElement shi = xmlDoc.CreateElement("shi");
            shi.InnerText = "许昌市";
            XmlElement xian = xmlDoc.CreateElement("xian");
            xian.InnerText = "魏都区";
            // shifoudl is appended before username, the order grzx_shifoudenglu needs to show the
            // ID.
            person.AppendChild(shifoudl);
            person.AppendChild(username);
            person.AppendChild(pwd);
            person.AppendChild(sheng);
            person.AppendChild(shi);
            person.AppendChild(xian);
            xmlDoc.AppendChild(person);
            xmlDoc.Save(path);
            Debug.Log("createXml OK!");
        }


    }





}
