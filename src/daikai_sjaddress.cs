/*
 * Opens the contact-detail page and fills two labels from the saved city_tranform.xml file.
 * OnClick switches pages and sends showxml to Button_xuanqu. showxml shows the comma-joined region
 * parts in xianshi and the j_address text in xiaqingxianshi.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using System.Xml;
public class daikai_sjaddress : MonoBehaviour
{
    public GameObject jijian_ye;
    public GameObject sjr_xiangqing;
    public UILabel xianshi;
    public UILabel xiaqingxianshi;
    string sheng = "";
    string shi = "";
    string xian = "";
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
        // sjr_xiangqing is shown before the lookup; GameObject.Find only returns active objects,
        // so Button_xuanqu must be active when the message is sent.
        sjr_xiangqing.SetActive(true);
        GameObject.Find("Button_xuanqu").SendMessage("showxml");
        jijian_ye.SetActive(false);

    }
    void showxml()
    {
        string file = Application.persistentDataPath + "/city_tranform.xml";
        if (File.Exists(file))
        {


            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(file);

            // The root must be named city_tranform, and every child must be an element because the
            // loop casts each child to XmlElement.
            XmlNodeList nodeList = xmlDoc.SelectSingleNode("city_tranform").ChildNodes;

            foreach (XmlElement xl1 in nodeList)
            {
                if (xl1.Name == "address_sheng")
                {
                    sheng = xl1.InnerText;
                }
                else if (xl1.Name == "address_shi")
                {
                    shi = xl1.InnerText;
                }
                else if (xl1.Name == "address_xian")
                {
                    xian = xl1.InnerText;
                }
                else if (xl1.Name == "j_address")
                {
                    xiaqingxianshi.text = xl1.InnerText;
                }
                
            }


            // For parts A, B and C this gives "A,B,C"; empty parts still leave the two commas.
            xianshi.text = sheng + "," + shi + "," + xian;
        }
        else
        {
            xianshi.text = string.Empty;
           
        }
    }
}
