/*
 * This is a WB login button that hides itself when IsWBInstalled is false; on click it calls
 * UnitySocial.WBLogin with OnWBLoginSuccess as the callback name. The callback cuts the openid
 * from the message, deletes three cached XML files, and posts the openid with typeapid 3 to the
 * dizhi login endpoint. If the reply contains "200", the uid goes into person.xml and Person_Msg,
 * and Button_Login receives tiaozhuan. A request error or any other reply shows tishi with a
 * network error.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using LitJson;

public class wb_login : MonoBehaviour {
    public GameObject tishi;//错误提示

    void Start()
    {
        // A false result deactivates this button at startup, so it cannot be clicked.
        bool flag = UnitySocial.Instance.IsWBInstalled();

        if (!flag)
        {
            this.gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        WBLogin();
    }

    private void WBLogin()
    {
        // to_login is the only coroutine this component starts, so this cancels a login request
        // still pending from an earlier click.
        StopAllCoroutines();
        // The object name and the callback method name go in as strings; renaming OnWBLoginSuccess
        // or changing this call on its own breaks the match between them.
        UnitySocial.Instance.WBLogin("YOUR_WB_APP_KEY", this.gameObject.name, "OnWBLoginSuccess");
    }

    private void OnWBLoginSuccess(string message)
    {
        string s = message;
        int openidindex = s.IndexOf("&open");
        int openidlen = s.IndexOf("&", (openidindex + 1));
        int wlm = s.Length;
        // The result is everything from the index of "&open" plus 7 to the end, and its length is
        // wlm minus that start. Example: a 20-character message with "&open" at index 3 gives
        // start 10 and length 10. If "&open" is absent, the index is -1 and the cut starts at 6.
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
        // The cache files are already deleted here, whatever the outcome of the request.
        StartCoroutine(to_login(s));
    }

    IEnumerator to_login( string aaa)
    {
		dizhi url = new dizhi();
        // The fields sent are: Key from dizhi.key_jiekou, Type Login2, and part carrying the
        // openid. typeapid is 3 here, 1 in qq_login and 2 in wx_login.
        WWWForm wt = new WWWForm();
        wt.AddField("Key", url.key_jiekou);
        wt.AddField("Type", "Login2");
        wt.AddField("part", aaa);
        wt.AddField("typeapid", "3");

        WWW wq = new WWW(url.jiekou, wt);
        yield return wq;

        if (wq.error == null)
        {
            // Any body containing "200" counts as success, so the text must parse as JSON with a
            // uid key, or ToObject or the indexer throws.
            if (wq.text.Contains("200"))
            {
                JsonData jd = JsonMapper.ToObject(wq.text);//解析json格式              
                string username = jd["uid"].ToString();
                // The file is created only when missing, so an existing one keeps its sheng, shi
                // and xian and UpdateXml has a file to edit.
                if (!File.Exists(Application.persistentDataPath + "/person.xml"))
                {
                    createXml();
                }

                UpdateXml(username);
                // Person_Msg on panduandenglu is set in memory to match the file. Button_Login
                // must be active for Find to return it.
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
        // Sets shifoudl to "1" and username to the uid in an existing person.xml and keeps the
        // other elements. When the file is missing nothing happens.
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

        // Writes a new person.xml only when none exists: shifoudl "0", single-space username and
        // pwd, and default sheng, shi and xian.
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
            // shifoudl is appended ahead of username, the order grzx_shifoudenglu needs before it
            // will show the ID.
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
