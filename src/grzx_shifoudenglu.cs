/*
 * Reads person.xml from persistent data to choose which account entry to show. dao_wodezhanghu and
 * the ID label appear when shifoudl is "1"; dao_dengluzhuce appears otherwise, or when the file is
 * missing.
 */
using UnityEngine;
using System.IO;
using System.Xml;

/// <summary>
/// 个人中心中判断是否登录成功
/// </summary>
public class grzx_shifoudenglu : MonoBehaviour {
    public GameObject dao_dengluzhuce;
    public GameObject dao_wodezhanghu;
    public UILabel yonghuming;

	public GameObject tishi;

    private void ShowMsg()
    {
		tishi.SetActive(false);//退出带登录提示框
        string path = Application.persistentDataPath + "/person.xml";//判断文件是否存在  
        if (File.Exists(path))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);
            bool isdenglu=false;
            // Children are scanned in file order, and username reaches the label only after a
            // shifoudl of "1" has been seen. The files written by createXml in the login scripts
            // put shifoudl before username, which meets that order.
            XmlNodeList nodeList = xmlDoc.SelectSingleNode("person").ChildNodes;
            foreach (XmlElement xe in nodeList)
            {
                if (xe.Name == "shifoudl")
                {
                    Debug.Log("denglu :" + xe.InnerText);
                    // Trim lets " 1 " count as logged in; any other text, including empty, counts
                    // as logged out and hides the account entry.
                    if (xe.InnerText.ToString().Trim() == "1")
                    {
                        isdenglu = true;
                        dao_wodezhanghu.SetActive(true);
                        dao_dengluzhuce.SetActive(false);
                    }
                    else { isdenglu = false; dao_wodezhanghu.SetActive(false); dao_dengluzhuce.SetActive(true); }
                }

                if (xe.Name == "username" && isdenglu)
                {
                    yonghuming.text = "ID："+xe.InnerText.ToString().Trim();
                    Debug.Log("username :" + yonghuming.text);

                }
              

            }

        }
        else { 
                dao_wodezhanghu.SetActive(false);
                dao_dengluzhuce.SetActive(true);

               }
        
    }

   
}
