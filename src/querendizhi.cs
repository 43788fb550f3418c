/*
 * Confirms the delivery contact form. It trims the phone, address and note, replaces straight
 * double quotes with ”, and checks the phone. It then gives the values to dk_gwcxz on
 * Button_xuanze, saves the address and phone to shangcheng.xml and returns to the cart page.
 * chushihua fills the inputs from that file, and createXml and UpdateXml write it.
 */
using UnityEngine;
using System.Xml;
using System.Text.RegularExpressions;
public class querendizhi : MonoBehaviour
{
	public GameObject xuanzeye;
	public GameObject gwc_listye;
	public UILabel tishi;
	 public UIInput in_tel;
	 public UIInput in_address;
		 public UIInput in_beizhu;

	void OnClick()
	{
		string tel=in_tel.value.Trim();
		string address=in_address.value.Trim();
		string beizhu=in_beizhu.value.Trim();
			if(tel.Contains("\""))
		{
			tel=tel.Replace('"','”');
		}
		if(address.Contains("\""))
		{
			address=address.Replace('"','”');
		}
		if(beizhu.Contains("\""))
		{
			beizhu=beizhu.Replace('"','”');
		}
		// An empty phone is reported before an empty address; each error shows in tishi and leaves
		// the form open.
		if(tel!=string.Empty&&address!=string.Empty)
		{
			// Together with the 11-character check in RegexValidate, this accepts eleven digits
			// starting with 0 or 1. For example, 12345678901 passes and 22345678901 fails.
			if(RegexValidate("^(1|[0-1][0-9]*)$",tel))
			{
				gwc_listye.SetActive(true);
				dk_gwcxz zzzz=GameObject.Find("Button_xuanze").GetComponent<dk_gwcxz>();
				zzzz.name=gameObject.name;
				zzzz.tel=tel;
				zzzz.address=address;
				zzzz.beizhu=beizhu;
				// UpdateXml does nothing when the file is missing, so the file is created first.
				if(!System.IO.File.Exists(Application.persistentDataPath+"/shangcheng.xml"))
				{
					createXml();
				}
				UpdateXml(address,tel);
				GameObject.Find("Button_xuanze").SendMessage("xianshi");
				xuanzeye.SetActive(false);
			}
			else
			{
				tishi.gameObject.SetActive(true);
				tishi.text="电话格式错误";
			}
		}
		else if(tel==string.Empty)
		{
			tishi.gameObject.SetActive(true);
			tishi.text="联系电话不能为空";
		}
		else
		{
			tishi.gameObject.SetActive(true);
			tishi.text="地址不能为空";
		}
	}
	void chushihua()
	{
		in_tel.value=string.Empty;
		in_address.value=string.Empty;
		string path=	Application.persistentDataPath+"/shangcheng.xml";
		if(System.IO.File.Exists(path))
		{
			XmlDocument doc=new XmlDocument();
			// With XmlResolver set to null, no external resources are resolved while loading.
			doc.XmlResolver=null;
			doc.Load(path);
			// Expects a shangcheng root; any child other than address and tel is ignored.
			XmlNodeList xmll=doc.SelectSingleNode("shangcheng").ChildNodes;
			foreach(XmlElement xe1 in xmll)
			{
				if(xe1.Name=="address")
				{
					in_address.value=xe1.InnerText;
				}
				else if(xe1.Name=="tel")
				{
					in_tel.value=xe1.InnerText;
				}
			}
		}
	}
	  void UpdateXml(string dizhi,string dianhua)
	{
		string path=Application.persistentDataPath+"/shangcheng.xml";
		
		if(System.IO.File.Exists(path))
		{
			XmlDocument doc=new XmlDocument();
			doc.XmlResolver=null;
			doc.Load(path);
			
			
			XmlNodeList xmll=doc.SelectSingleNode("shangcheng").ChildNodes;
			foreach(XmlElement xe1 in xmll)
			{
				if(xe1.Name=="address")
				{
					xe1.InnerText=dizhi;
				}
				else if(xe1.Name=="tel")
				{
					xe1.InnerText=dianhua;
				}
			}
			doc.Save(path);
		}
	}
	public void createXml()
	{
		string path=		Application.persistentDataPath+"/shangcheng.xml";
		
		if(!System.IO.File.Exists(path))
		{
			XmlDocument doc=new XmlDocument();
			XmlElement root=doc.CreateElement("shangcheng");
			
			XmlElement configpath=doc.CreateElement("address");
			// A new file holds a single space in each element, and chushihua then puts that space
			// into the inputs.
			configpath.InnerText=" ";
			XmlElement config=doc.CreateElement("tel");
			config.InnerText=" ";
			root.AppendChild(configpath);
			root.AppendChild(config);
			doc.AppendChild(root);
			doc.Save(path);
		}
	}
	 private bool RegexValidate(string regexString, string validateString)
	{
		// Only values that are 11 characters long after trimming reach the regex; anything else
		// returns false.
		if (validateString.Trim().Length ==  11 )
		{
			Regex regex = new Regex(regexString);
			return regex.IsMatch(validateString.Trim());
		}
		else
		{
			return false;
		}
	}
	
	string uncode(string str)
	{
		string outStr ="";
		Regex reg = new Regex(@"(?i)\\u([0-9a-f]{4})");
		outStr = reg.Replace(str, delegate(Match m1) {
			return ((char)System.Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();
		});
		return outStr;
	}
}
