/*
 * Logs a user in from two NGUI input fields. OnClick posts the trimmed name and password as a form
 * to the endpoint from dizhi and waits for the reply as a coroutine. On a result of 200 it records
 * the login in person.xml and in the Person_Msg component on panduandenglu, then tiaozhuan opens
 * the page picked by panduanzifu and hides the login page. createXml must run before UpdateXml,
 * because UpdateXml only edits a file that already exists. Empty fields, wrong credentials and
 * network failure are reported through the tishi panel and its label.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using LitJson;
using System.IO;
public class denglu : MonoBehaviour {
    public UIInput yonghuming;
    public UIInput mima;
    public GameObject tishi;
    public UILabel tishimeirong;
    public GameObject denglujiemian;
    public GameObject zhujiemian;
    /// <summary>
    /// Route key naming the page to open after login; login_to_regit copies it into zhuce and
    /// denglu_return reads it, and any value outside the four known keys leads to the main page.
    /// </summary>
    public string panduanzifu;
    public GameObject waimai_tijiao;
    public GameObject gerenzhongxin;
    public GameObject bangbang;
    public GameObject shequye;

	// Use this for initialization
    void Start()
    {

    }

	// Update is called once per frame
	void Update () {
       
	}

    /// <summary>
    /// Returns IEnumerator so it can yield on the web request; nothing is sent unless both trimmed
    /// fields are non-empty, so input of only spaces gets the empty-field prompt.
    /// </summary>
    IEnumerator OnClick()
    {
        dizhi url = new dizhi();

        string jueduidizhi = url.jiekou;

        string username = yonghuming.value.Trim();
        string pwd = mima.value.Trim();
        string key = url.key_jiekou;
        if (username != string.Empty && pwd != string.Empty)
        {
            WWWForm form = new WWWForm();
            form.AddField("type", "Login");
            form.AddField("key", key);
            form.AddField("uid", username);
            form.AddField("pwd", pwd);
            WWW w2 = new WWW(jueduidizhi, form);
            yield return w2;
            Debug.Log(w2.text);
            // The reply is parsed only when the request had no error; a result other than 200 or
            // 300 shows no prompt and leaves the login page open.
            JsonData jd = w2.error == null ? JsonMapper.ToObject(w2.text) : null;
            if (w2.error == null)
            {
                if (jd["result"].ToString() == "200")
                {
                    // UpdateXml skips a missing file, so the blank skeleton is made first; an
                    // existing file keeps its stored region entries.
                    if (!File.Exists(Application.persistentDataPath + "/person.xml"))
                    {
                        createXml();

                    }
                    UpdateXml(username);
                    Person_Msg gerenxinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
                    gerenxinxi.shifoudenglu = true;
                    gerenxinxi.username = username;
                    tiaozhuan();
                    Debug.Log("登陆成功");
                }
                else if (jd["result"].ToString() == "300")
                {
                    tishi.SetActive(true);
                    tishimeirong.text = "用户名或密码错误";


                }
            }
            else
            {

                tishi.SetActive(true);
                tishimeirong.text = "请检查网络";
                Debug.Log("网络错误！");
            }

        }
        else
        {
            tishi.SetActive(true);
            tishimeirong.text = "用户名或密码不能为空";
            Debug.Log("yonghumingmimabunengweikong");
        }

    }
    /// <summary>
    /// Each branch activates its page before calling GameObject.Find, which does not return
    /// inactive objects, and the login page is hidden only after the target is shown. For example,
    /// grzx opens gerenzhongxin and sends ShowMsg to its child grzx_pdsfdl.
    /// </summary>
    void tiaozhuan()
    {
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
        denglujiemian.SetActive(false);
    }
    /// <summary>
    /// Marks the file as logged in by setting shifoudl to 1, stores the name and blanks pwd, and
    /// leaves sheng, shi and xian as they are. Does nothing when the file is absent, and the root
    /// must be an element named person.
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

    /// <summary>
    /// Writes a new person.xml whose root person holds shifoudl set to 0 and five single-space
    /// elements in the order username, pwd, sheng, shi, xian; an existing file is never
    /// overwritten.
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
    /// Deletes person.xml when present, so a later createXml starts again from the blank skeleton.
    /// </summary>
    private void shanchuxml()
    {
        string pathpe = Application.persistentDataPath + "/person.xml";
        if (File.Exists(pathpe))
        { File.Delete(pathpe); }
    }
}
