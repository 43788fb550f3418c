/*
 * Holds one cart row's data, filled from goods.xml by jzgwc_list, and switches the row between a
 * name view and an edit view with quantity controls. xuanze is the row's selected flag; the child
 * xuanzegec button toggles it, and the total and delete scripts read it. Deleting removes matching
 * goods from the file, asks jzgwc_list to reposition the grid and destroys the row.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.XPath;

public class gwcitem : MonoBehaviour
{
    public string goodId;
    public string goodprice;
    public string picurl;
    /// <summary>
    /// This field hides Component.name: jzgwc_list writes the product name here, while the
    /// GameObject keeps its itemN name, which other scripts use for lookups.
    /// </summary>
    public string name;
    public string count;
    public string peisongfei;
    public string shop_username;
    /// <summary>
    /// True while the row is selected; only selected rows count toward totals and get deleted.
    /// </summary>
    public bool xuanze;
    public UILabel xianshisl;
    public GameObject xinshi_name;
    public GameObject jiahao;
    public GameObject jianhao;
    public GameObject shuliang;
    public GameObject beijing;
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Edit view: shows the plus, minus and quantity objects and loads a stored count into the
    /// quantity label. It then sets that label from the shown count with its x removed, so 'x 3'
    /// becomes '3'.
    /// </summary>
    void xinashi_zj()
    {
        xinshi_name.SetActive(false);
        jiahao.SetActive(true);
        jianhao.SetActive(true);
        shuliang.SetActive(true);
        beijing.SetActive(true);
        jz_zjshu();
        UILabel ss = shuliang.GetComponent<UILabel>();
        ss.text = xianshisl.text.Replace("x", string.Empty).Trim();
    }
    /// <summary>
    /// Select all and clear all (xuanze_all) tap the row's own select button where its state differs.
    /// </summary>
    void quanxuan()
    {
        if (!xuanze) gameObject.GetComponentInChildren<xuanzegec>().gameObject.SendMessage("OnClick");
    }
    void qx_qx()
    {
        if (xuanze) gameObject.GetComponentInChildren<xuanzegec>().gameObject.SendMessage("OnClick");
    }
    void xianshi_name()
    {
        xinshi_name.SetActive(true);
        jiahao.SetActive(false);
        jianhao.SetActive(false);
        shuliang.SetActive(false);
        beijing.SetActive(false);
    }

	//读取XML文件
	void jz_zjshu()
	{
		string filepath = Application.persistentDataPath+"/goods.xml";
		if (File.Exists(filepath))
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(filepath);
			XmlNodeList goods = xmlDoc.SelectSingleNode("goods").ChildNodes;
			// The break after the inner loop means only the first good is examined; its count goes
			// into the quantity label when its good_id equals goodId.
			foreach (XmlElement node in goods)
			{
				foreach (XmlElement childNodes in node.ChildNodes)
				{
					//结果判断和筛选
					if (childNodes.Name == "good_id" && childNodes.InnerText == goodId)
					{
						shuliang.GetComponent<UILabel>().text = node.SelectSingleNode("count").InnerText;
					}
				}
				break;
			}
			xmlDoc.Save(filepath);
			Debug.Log("chengong");
		}
	}
	
	
	
	//删除商品列表xml的某项的数据
	void delete_good()
	{
		string filepath = Application.persistentDataPath+"/goods.xml";
		if(File.Exists(filepath))
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(filepath);
			XmlNode root  = xmlDoc.SelectSingleNode("goods");
			XmlNodeList appearances = root.SelectNodes("good");
			Debug.Log("bbbbbb");
			// The scan runs backward because dele_good reloads the file for each removal, and
			// removing a later good keeps the earlier indexes valid.
			for(int i=appearances.Count-1;i>=0;i--)
			{
				
				string gID = appearances[i].SelectSingleNode("good_id").InnerText.ToString();
				if(gID==goodId){
					dele_good(i);
				}
			}
		}
		// This runs even when the file is missing. Destroy takes effect at frame end, and shuaxin
		// repositions the grid 0.15 s later, after the row is gone.
		GameObject.Find ("jzgwc_list").SendMessage ("shuaxin");
		Destroy(this.gameObject);
	}
	
	void dele_good(int a)
	{
		string filepath = Application.persistentDataPath+"/goods.xml";
		Debug.Log ("aaaaaa");
		if (File.Exists(filepath))
		{
			
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(filepath);
			XmlNode root  = xmlDoc.SelectSingleNode("goods");
			XmlNodeList appearances = root.SelectNodes("good");
			
			root.RemoveChild(appearances[a]);
			xmlDoc.Save(filepath);
			Debug.Log(a+":succed");
			
		}
		
		
	}
}
