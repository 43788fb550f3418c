/*
 * Saves the sender and receiver details from the contact page into city_tranform.xml under
 * persistentDataPath, then returns to the order page. OnClick requires a region label with a comma
 * and six non-blank inputs before saving. It then shows jikuadi_ye, sends showxml to
 * Button_tianjia and hides this page. gengxin_xml creates the file with empty region elements when
 * it is missing, then always runs UpdateXml, which rewrites only the six contact elements.
 */
using UnityEngine;
using System.Xml;
using System;
using System.IO;
using Object = UnityEngine.Object;


public class xinxi_wancheng : MonoBehaviour
{
    public UILabel shengshixian;
    public UIInput j_name;
    public UIInput j_Phone;
    public UIInput j_Address;

    public UIInput s_name;
    public UIInput s_Phone;
    public UIInput s_Address;

    string quxian = "";
    string sheng = "";
    string shi = "";
    string xian = "";

    public GameObject zhegeye;
    public GameObject jikuadi_ye;

    public UILabel tishi;
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
    void OnClick()
    {
        Debug.Log("aaaaaa");
        // The region label holds comma-joined parts once chosen, so a comma is the test for a
        // selection.
        if (shengshixian.text.Contains(","))
        {
            Debug.Log("bbbb");
            // Values are trimmed, so whitespace-only input counts as empty and the saved text has
            // no outer spaces.
            if (j_name.value.Trim() != string.Empty && j_Phone.value.Trim() != string.Empty && j_Address.value.Trim() != string.Empty
                && s_name.value.Trim() != string.Empty && s_Phone.value.Trim() != string.Empty && s_Address.value.Trim() != string.Empty)
            {
                gengxin_xml(j_name.value.Trim(), j_Phone.value.Trim(), j_Address.value.Trim(),
                    s_name.value.Trim(), s_Phone.value.Trim(), s_Address.value.Trim());

                // jikuadi_ye is shown before the message because GameObject.Find only returns
                // active objects.
                jikuadi_ye.SetActive(true);
                GameObject.Find("Button_tianjia").SendMessage("showxml");
                zhegeye.SetActive(false);
            }
            else 
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "您还有未填写的信息";
            }
            
        }
        else
        {
            tishi.gameObject.SetActive(true);
            tishi.text = "您还没有选择地区";
        }
    }
    void gengxin_xml(string j_name, string j_Phone, string j_Address,
        string s_name, string s_Phone, string s_Address)
    {
        // createXml runs only for a new file. UpdateXml runs in both cases and, for a new file,
        // writes the same six values again.
        if (!File.Exists(Application.persistentDataPath + "/city_tranform.xml"))
        {
            createXml(j_name, j_Phone, j_Address,
                   s_name, s_Phone, s_Address);
        }
        UpdateXml(j_name,j_Phone,j_Address,
        s_name, s_Phone,s_Address);
        
    }
   
    /// <summary>
    /// Builds the root city_tranform with nine children in a fixed order: three region parts, then
    /// sender and receiver name, phone and address.
    /// </summary>
    public void createXml(string j_name, string j_Phone, string j_Address,
        string s_name, string s_Phone, string s_Address)
    {
        string file = Application.persistentDataPath + "/city_tranform.xml";
        if (!File.Exists(file))
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRoot = xmlDoc.CreateElement("city_tranform");
            XmlElement xmlRoot1 = xmlDoc.CreateElement("address_sheng");
            // The region parts start empty, and UpdateXml leaves them untouched.
            xmlRoot1.InnerText = string.Empty;

            XmlElement xmlRoot2 = xmlDoc.CreateElement("address_shi");
            xmlRoot2.InnerText = string.Empty;

            XmlElement xmlRoot3 = xmlDoc.CreateElement("address_xian");
            xmlRoot3.InnerText = string.Empty;

            XmlElement xmlRoot4 = xmlDoc.CreateElement("j_name");
            xmlRoot4.InnerText = j_name;

            XmlElement xmlRoot5 = xmlDoc.CreateElement("j_phone");
            xmlRoot5.InnerText = j_Phone;

            XmlElement xmlRoot6 = xmlDoc.CreateElement("j_address");
            xmlRoot6.InnerText = j_Address;

            XmlElement xmlRoot7 = xmlDoc.CreateElement("s_name");
            xmlRoot7.InnerText = s_name;

            XmlElement xmlRoot8 = xmlDoc.CreateElement("s_phone");
            xmlRoot8.InnerText = s_Phone;

            XmlElement xmlRoot9 = xmlDoc.CreateElement("s_address");
            xmlRoot9.InnerText = s_Address;


            xmlRoot.AppendChild(xmlRoot1); xmlRoot.AppendChild(xmlRoot2); 
            xmlRoot.AppendChild(xmlRoot3); xmlRoot.AppendChild(xmlRoot4);
            xmlRoot.AppendChild(xmlRoot5);
            xmlRoot.AppendChild(xmlRoot6); xmlRoot.AppendChild(xmlRoot7);
            xmlRoot.AppendChild(xmlRoot8); xmlRoot.AppendChild(xmlRoot9);
           
            xmlDoc.AppendChild(xmlRoot);

            // Save overwrites any file at this path; the InnerText setters escape characters such
            // as < and &.
            xmlDoc.Save(file);




            Debug.Log("createXml OK!");
        }
    }
    /// <summary>
    /// Works only on an existing file. Elements are matched by name, and other elements are left as
    /// they are.
    /// </summary>
    void UpdateXml(string j_name, string j_Phone, string j_Address,
        string s_name, string s_Phone, string s_Address)
    {
        string file = Application.persistentDataPath + "/city_tranform.xml";
        if (File.Exists(file))
        {


            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(file);

            // The loop casts every child to XmlElement, so the root may hold only elements.
            XmlNodeList nodeList = xmlDoc.SelectSingleNode("city_tranform").ChildNodes;

            foreach (XmlElement xl1 in nodeList)
            {
                if (xl1.Name == "j_name")
                {
                    xl1.InnerText = j_name;
                }
                else if (xl1.Name == "j_phone")
                {
                    xl1.InnerText = j_Phone;
                }
                else if (xl1.Name == "j_address")
                {
                    xl1.InnerText = j_Address;
                }
                else if (xl1.Name == "s_name")
                {
                    xl1.InnerText = s_name;
                }
                else if (xl1.Name == "s_phone")
                {
                    xl1.InnerText = s_Phone;
                }
                else if (xl1.Name == "s_address")
                {
                    xl1.InnerText = s_Address;
                }
            }


            // The whole document is written back, keeping the region elements already in the file.
            xmlDoc.Save(file);
            Debug.Log("UpdateXml OK!");
        }
    }
}
