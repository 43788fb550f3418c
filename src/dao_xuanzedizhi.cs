/*
 * Drives the region and contact fields of the order page. OnClick opens the province picker and
 * sets the flags on sheng_shi (on dao_xuanshi) and fanhui_xuanze (on sheng_return) to "kuaidi". It
 * then hides the order page. gengxinxianshi reloads the saved city_tranform.xml file into the six
 * inputs and the region label.
 */
using UnityEngine;

using System.Xml;
using System.IO;
public class dao_xuanzedizhi : MonoBehaviour
{
	public GameObject diandanye;
	public GameObject xuanzesheng;
    public UILabel xianshi;
    public UIInput j_name;
    public UIInput j_phone;
    public UIInput j_address;

    public UIInput s_name;
    public UIInput s_phone;
    public UIInput s_address;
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
		// xuanzesheng is activated first; GameObject.Find skips inactive objects, so jiazai_sheng,
		// dao_xuanshi and sheng_return must be active at this point.
		xuanzesheng.SetActive (true);
        GameObject.Find("jiazai_sheng").SendMessage("jiza_sheng");

        sheng_shi a_ss = GameObject.Find("dao_xuanshi").GetComponent<sheng_shi>();


        a_ss.panduan_tiaozhuan = "kuaidi";

        fanhui_xuanze a_fh = GameObject.Find("sheng_return").GetComponent<fanhui_xuanze>();
        a_fh.panduanzifu = "kuaidi";
        
		diandanye.SetActive (false);
	}
	void gengxinxianshi(){
        
            showxml(); 
    }

    void showxml()
    {
        string file = Application.persistentDataPath + "/city_tranform.xml";
        if (File.Exists(file))
        {


            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(file);

            XmlNodeList nodeList = xmlDoc.SelectSingleNode("city_tranform").ChildNodes;

            // Elements are matched by name, so their order in the file does not matter. A missing
            // element leaves its input or field at the value from the last load.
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
                else if (xl1.Name == "j_name")
                {
                    j_name.value = xl1.InnerText;
                }
                else if (xl1.Name == "j_phone")
                {
                    j_phone.value = xl1.InnerText;
                }
                else if (xl1.Name == "j_address")
                {
                    j_address.value = xl1.InnerText;
                }
                else if (xl1.Name == "s_name")
                {
                    s_name.value = xl1.InnerText;
                }
                else if (xl1.Name == "s_phone")
                {
                    s_phone.value = xl1.InnerText;
                }
                else if (xl1.Name == "s_address")
                {
                    s_address.value = xl1.InnerText;
                }
            }


            xianshi.text = sheng + "," + shi + "," + xian;
        }
        else
        {
            // This hint has no comma, unlike the joined region text, so comma checks on this label
            // fail until the file exists.
            xianshi.text = "请选择地区";
        }
    }
}
