/*
 * Registers a new account from name, e-mail and password fields. OnClick checks the lengths and
 * the e-mail shape, then posts a MeInsert form to the endpoint from dizhi. On success it records
 * the login in person.xml and in the Person_Msg component on panduandenglu, removes three cached
 * XML files and opens the page picked by panduanzifu. createXml must run before UpdateXml, because
 * UpdateXml only edits a file that already exists. Every failure goes through the tishi panel and
 * its label, and the registration page stays open.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using LitJson;
using System.IO;
public class zhuce : MonoBehaviour {
    public UIInput yonghumin;
    public UIInput youxiang;
    public UIInput mima;
    public GameObject tishi;
    public UILabel tishineirong;
    public GameObject zhucejiemian;
    public GameObject zhujiemian;
    /// <summary>
    /// Route key copied in by login_to_regit and read by zhuce_return; any value outside the four
    /// known keys leads to the main page.
    /// </summary>
    public string panduanzifu;
    public GameObject waimai_tijiao;
    public GameObject gerenzhongxin;
    public GameObject bangbang;
    public GameObject shequye;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator OnClick()
    {
        dizhi url = new dizhi();

        string username = yonghumin.value.Trim();
        string E_mail = youxiang.value.Trim();
        string pwd = mima.value.Trim();
        // The three checks run one after another and each overwrites the label, so only the last
        // failed one shows. For a name "ab" and a password "1234", the user sees the password
        // message.
        if (username.Length < 3)
        {
            tishi.SetActive(true);
            tishineirong.text = "用户名为大于三位数的数字字母";
        }
        if (E_mail.Length < 4)
        {
             Debug.Log("aaaaa");
             tishi.SetActive(true);
             tishineirong.text = "邮箱格式不符";      
        }

        if (pwd.Length < 5)
        {
            tishi.SetActive(true);
            tishineirong.text = "密码为大于5位数的数字字母";
        }
        // The e-mail shape is checked only when all three lengths pass; it needs both '.' and '@'
        // anywhere in the text, in any order.
        if (username.Length >= 3 && E_mail.Length >= 4 && pwd.Length >= 5)
        {
            if (!E_mail.Contains(".")||!E_mail.Contains("@"))
            {
                tishi.SetActive(true);
                tishineirong.text = "邮箱格式不符";
            }
            else
            {
                // Field names here start with capitals, unlike the login form, and Phone and QQ
                // are always sent as "0".
                WWWForm form = new WWWForm();
                form.AddField("Key", url.key_jiekou);
                form.AddField("Type", "MeInsert");
                form.AddField("Uid", username);
                form.AddField("Mail", E_mail);
                form.AddField("Pwd", pwd);
                form.AddField("Phone", "0");
                form.AddField("QQ", "0");
                WWW wq = new WWW(url.jiekou, form);
                yield return wq;

                Debug.Log(wq.text);
                if (wq.error == null)
                {
                    // Success is any body that contains the text 200 anywhere, with no JSON
                    // parsing; any other body that arrives without a network error is shown as the
                    // user-exists prompt.
                    if (wq.text .Contains("200") )
                    {
                        if (!File.Exists(Application.persistentDataPath + "/person.xml"))
                        {
                            createXml();
                           
                        }
                            
                        UpdateXml(username);
                        // The password is kept only in memory on Person_Msg; UpdateXml blanks it
                        // in the file.
                        Person_Msg gerenxinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
                        gerenxinxi.shifoudenglu = true;
                        gerenxinxi.username = username;
                        gerenxinxi.pwd = pwd;

                        // Each of these three files is deleted only if present, so none of them
                        // carries over from earlier use into the new account.
                        string path_city_tranform = Application.persistentDataPath + "/city_tranform.xml";
                        if (File.Exists(path_city_tranform))
                        {
                            File.Delete(path_city_tranform);
                        }
                        string path_shangcheng = Application.persistentDataPath + "/shangcheng.xml";
                        if (File.Exists(path_shangcheng))
                        {
                            File.Delete(path_shangcheng);
                        }
                        string path_xyxx = Application.persistentDataPath + "/xyxx.xml";
                        if (File.Exists(path_xyxx))
                        {
                            File.Delete(path_xyxx);
                        }

                        // Activates the target page before Find, which skips inactive objects, and
                        // hides the registration page last; sqzhuye also sends chushihua to the
                        // object named denglu.
                        if (panduanzifu == "wm_order")
                        {
                            waimai_tijiao.SetActive(true);
                            GameObject.Find("ordercar_pay").SendMessage("jiazai");
                        }
                        else if (panduanzifu == "grzx")
                        {
                            gerenzhongxin.SetActive(true);
                            GameObject.Find(gerenzhongxin.name + "/grzx_pdsfdl").SendMessage("ShowMsg");

                        }
                        else if (panduanzifu == "bb_yemian")
                        {
                            bangbang.SetActive(true);
                            GameObject.Find("u_ID").SendMessage("huoqu");

                        }
                        else if (panduanzifu == "sqzhuye")
                        {
                            shequye.SetActive(true);
                            GameObject.Find("denglu").SendMessage("chushihua");
                        }
                        else
                        {
                            zhujiemian.SetActive(true);
                        }
                        zhucejiemian.SetActive(false);
                        
                    }
                    else
                    {
                        tishi.SetActive(true);
                        tishineirong.text = "用户已存在";

                    }

                }
                else
                {

                    tishi.SetActive(true);
                    tishineirong.text = "网络错误！";

                }
               
            }
        }
    }
    /// <summary>
    /// Writes the blank six-element skeleton with shifoudl set to 0, and only when person.xml does
    /// not exist yet.
    /// </summary>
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
            xian.InnerText = " ";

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
    /// <summary>
    /// Sets shifoudl to 1 and username to the new name, blanks pwd and leaves the region elements
    /// as stored; a missing file is left missing.
    /// </summary>
    void UpdateXml(string yonghuming)
    {

        string path1 = Application.persistentDataPath + "/person.xml";

        if (File.Exists(path1))
        {
            XmlDocument doc = new XmlDocument();  //新建xml文档
            doc.Load(path1);  //加载xml文件
            XmlNodeList personlist = doc.SelectSingleNode("person").ChildNodes;  //得到person所有节点列表  
            foreach (XmlElement xe in personlist)//遍历该节点列表
            {              
                if (xe.Name == "shifoudl")
                {
                    xe.InnerText = "1";
                }
                else if (xe.Name == "username")
                {
                    xe.InnerText = yonghuming;
                }
                else if (xe.Name == "pwd")
                {
                    // The password is not kept on the device; the blank clears one stored before.
                    xe.InnerText = " ";
                }

            }
            doc.Save(path1);
            Debug.Log("UpdateXml OK!");
        }

    }


}
