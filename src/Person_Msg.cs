/*
 * Receives the device location by named callback, keeping its first value in weidu and its second
 * in jingdu, or zero on failure. ShowMsg loads the login state, username and pwd from person.xml
 * under the persistent data folder.
 */
using UnityEngine;
using System.IO;
using System.Xml;
public class Person_Msg : MonoBehaviour {
	public bool shifoudenglu;
	public string username;
	public string pwd;
	public float jingdu;
	public float weidu;
    void Start()
    {
        // Passes this object's name and the names of the two callbacks below, so the reply arrives
        // by method name on this object.
        UnitySocial.Instance.GetLocationForAndroid(gameObject.name, "OnLocationSuccess", "OnLocationFailed");
      
    }

    public void OnLocationSuccess(string message)
    {
        string msg = message.Replace("Longitude=", string.Empty).Replace("Latitude=", string.Empty);
        // Example: "Latitude=34.5&Longitude=113.8" becomes "34.5&113.8", so weidu is 34.5 and
        // jingdu is 113.8; float.Parse throws if either part is not a number.
        string[] tempt = System.Text.RegularExpressions.Regex.Split(msg, "&", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        weidu = float.Parse(tempt[0].Trim());
        jingdu = float.Parse(tempt[1].Trim());
    }

    public void OnLocationFailed(string message)
    {
       
        weidu = 0.0f;
        jingdu = 0.0f;
    }

	void ShowMsg()
	{
		string path=Application.persistentDataPath +"/person.xml";
		Debug.Log (Application.persistentDataPath);
		if(File.Exists(path))
		{
			XmlDocument xml_Doc=new XmlDocument();
			xml_Doc.XmlResolver=null;
			xml_Doc.Load(path);
			
			XmlNodeList nodeList = xml_Doc.SelectSingleNode("person").ChildNodes;
			
			foreach (XmlElement xe in nodeList)
			{
				if(xe.Name=="shifoudl")
				{
					if(xe.InnerText.ToString().Trim()=="1")
					{shifoudenglu=true;}
					else
					{
						shifoudenglu=false;
					}
				}
				// username and pwd are read only after shifoudl has set shifoudenglu to true, so
				// shifoudl must come before them in the file.
				if (xe.Name == "username" && shifoudenglu==true)
				{
					username= xe.InnerText.ToString().Trim();
				}
				if (xe.Name == "pwd"&& shifoudenglu==true)
				{
					pwd= xe.InnerText.ToString().Trim();
				}
				
			}

		}
		else
		{
			shifoudenglu=false;
			username=string.Empty;
			pwd=string.Empty;
		}

	}
}
