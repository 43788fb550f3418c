/*
 * This is a WX login button that hides itself when IsWXInstalled returns false for the app id; on
 * click it calls UnitySocial.WXLogin with the id, secret and OnWXLoginSuccess. The callback
 * extracts the openid, deletes three cached XML files, and posts the openid with typeapid 2 to the
 * dizhi login endpoint. If the reply contains "200", the uid is stored in person.xml and
 * Person_Msg, and Button_Login receives tiaozhuan. Otherwise tishi shows a network error.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using LitJson;
public class wx_login : MonoBehaviour {
    public GameObject tishi;//错误提示

    void Start()
    {
        // A false result deactivates this button at startup, so it cannot be clicked.
        bool flag = UnitySocial.Instance.IsWXInstalled("YOUR_WX_APP_ID");


        if (!flag)
        {
            this.gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        WXLogin();
    }

    private void WXLogin()
    {
        // to_login is the only coroutine this component starts, so this drops a login request
        // still pending from a previous click.
        StopAllCoroutines();
        // The object name and the callback method name are passed as strings, so OnWXLoginSuccess
        // and this call must be renamed together.
        UnitySocial.Instance.WXLogin("YOUR_WX_APP_ID", "YOUR_WX_APP_SECRET", this.gameObject.name, "OnWXLoginSuccess");
    }

    public void OnWXLoginSuccess(string message)
    {
        string s = message;
        // The kept text starts at the index of "&open" plus 7 and runs to the end of the message.
        // Example: "&open" at index 3 gives a start of 10. A message without "&open" gives index
        // -1 and a start of 6.
        int openidindex = s.IndexOf("&open");
        int openidlen = s.IndexOf("&", (openidindex + 1));
        int wlm = s.Length;
        s = s.Substring(openidindex + 7, wlm - (openidindex + 7));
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
        // The cached files are removed before the request, so they are gone even if the login
        // fails.
        StartCoroutine(to_login(s));
    }

    IEnumerator to_login( string aaa)
    {
		dizhi url = new dizhi();
        // The fields sent are: Key from dizhi.key_jiekou, Type Login2, and part holding the
        // openid. typeapid is 2 here, 1 in qq_login and 3 in wb_login.
        WWWForm wt = new WWWForm();
        wt.AddField("Key", url.key_jiekou);
        wt.AddField("Type", "Login2");
        wt.AddField("part", aaa);
        wt.AddField("typeapid", "2");

        WWW wq = new WWW(url.jiekou, wt);
        yield return wq;

        if (wq.error == null)
        {
            // Any body containing "200" counts as success, after which the text must parse as JSON
            // with a uid key, or ToObject or the indexer throws.
            if (wq.text.Contains("200"))
            {
                JsonData jd = JsonMapper.ToObject(wq.text);//解析json格式                              
                string username = jd["uid"].ToString();
                // The file is created only if absent, so an existing file keeps its sheng, shi and
                // xian, and UpdateXml finds a file to edit.
                if (!File.Exists(Application.persistentDataPath + "/person.xml"))
                {
                    createXml();
                }
                UpdateXml(username);
                // The in-memory Person_Msg on panduandenglu is set to match the saved file.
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
        // other elements alone. Nothing is written when the file is missing.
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

        // Creates person.xml only when absent, with shifoudl "0", single-space username and pwd,
        // and default sheng, shi and xian.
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
            // shifoudl is appended first, before username, the order grzx_shifoudenglu requires to
            // show the ID.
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
