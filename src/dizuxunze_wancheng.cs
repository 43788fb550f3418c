/*
 * Ends the province, city and county picker once a county is chosen. wancheng takes the province
 * and city from the jiazai_xianqu on "jiazai_xian" and the county from xian, which the clicked
 * county button set just before. It then branches on panding_tiaozhuanye. For "kuaidi" it writes
 * the address into city_tranform.xml under persistentDataPath and returns to the courier page. For
 * any other value it fills the shared diqu_xinxi, shows the main screen, and writes the address
 * into person.xml. Each XML file is created with its full element set only if it is missing. Later
 * calls overwrite only the address elements.
 */
using UnityEngine;
using System.Xml;

public class dizuxunze_wancheng : MonoBehaviour {
	//访客见点击完成按钮用到的属性

	
	public string sheng;//传递省参数
	public string shi;//传市参数

	public string xian; //传区县参数
	public string panding_tiaozhuanye; //获取快递还是访客页面

	public GameObject wangchengye;
	public GameObject zhujiemian;
	
	public GameObject kuaidi_ye;
	
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void wancheng(){
		//完成之后需要首先读取sheng，shi  然后读取xian 拼接成相应的数据
		
		
		jiazai_xianqu jiakuang = GameObject.Find ("jiazai_xian").GetComponent<jiazai_xianqu> ();
		// sheng and shi are overwritten here from the county loader, so values set on these fields
		// from elsewhere do not survive a call.
		sheng = jiakuang.sheng;
		shi = jiakuang.shi;
		Debug.Log(sheng+shi+xian+"wancheng");
		//xml文件地址打印：
		Debug.Log (Application.persistentDataPath);
		// The comparison is exact. Any value other than "kuaidi", including null, takes the else
		// branch.
		if (panding_tiaozhuanye == "kuaidi"){
			//如果是快递类型，则把快递的省市区存入xml文件，并跳转到快递页面

			Creat_kd_xml();//创建和写入快递页面的地址
			kuaidi_ye.SetActive(true);//显示快递页面
			// kuaidi_ye is activated first because GameObject.Find only returns active objects.
			GameObject.Find("Button_xuanqu").SendMessage("gengxinxianshi");

			wangchengye.SetActive(false);//隐藏完成页面
		}else{
			// These three fields are set on the component attached to "quanjudizhi_xinxi", which
			// is where the selected address is handed on.
			diqu_xinxi xinxixie = GameObject.Find ("quanjudizhi_xinxi").GetComponent<diqu_xinxi> ();
			xinxixie.sheng = sheng;
			xinxixie.shi = shi;
			xinxixie.xian = xian;
			

			zhujiemian.SetActive(true);//显示主界面
			// This lookup comes after zhujiemian is shown, so an active "choiceCITY" label can be
			// found. The label shows only the county name.
			UILabel qufang = GameObject.Find ("choiceCITY").GetComponent<UILabel>();
			qufang.text = xian;

			//函数创建数据文件包括初始化，如果已经有初始化文件，这是不需要初始化的，直接进行存储省市区
			if(!System.IO.File.Exists(Application.persistentDataPath+"/person.xml")){
				createpXml();
			}

			UpdatepXml (sheng, shi, xian);

			StopAllCoroutines();

			// The flag is set only when "sangegg" exists in the active scene, so the call is
			// skipped otherwise.
			GameObject objjj = GameObject.Find ("sangegg");
			if(objjj !=null){
				dao_guanggao guanggaojiekou = GameObject.Find ("sangegg").GetComponent<dao_guanggao>();
				guanggaojiekou.panduanwancheng = true; 
			}

			wangchengye.SetActive(false);//隐藏完成页面
		}


		
		
	}
	
	
	/// <summary>
	/// The create step runs before the update step, which means UpdateXml always finds a file and
	/// writes the three address elements.
	/// </summary>
	void Creat_kd_xml(){
		//创建和写入快递页面的地址

		if(!System.IO.File.Exists(Application.persistentDataPath+"/city_tranform.xml")){
			createXml(sheng,shi,xian);
		}
		UpdateXml(sheng,shi,xian);
		
		
	}
	
	public void createXml(string sheng,string shi ,string xian)
	{
		string filePat = Application.persistentDataPath+"/city_tranform.xml";
		//首先判断是否已经创建了文件
		if(!System.IO.File.Exists(filePat)){
			XmlDocument xmlDoc = new XmlDocument();
			//创建根节点
			XmlElement root = xmlDoc.CreateElement("city_tranform");
			//创建子节点
			XmlElement address_sheng = xmlDoc.CreateElement("address_sheng");
			address_sheng.InnerText = sheng;
			XmlElement address_shi = xmlDoc.CreateElement("address_shi"); 
			address_shi.InnerText = shi;
			XmlElement address_xian = xmlDoc.CreateElement("address_xian"); 
			address_xian.InnerText = shi;
			XmlElement j_name = xmlDoc.CreateElement("j_name");    
				j_name.InnerText = string.Empty;
			XmlElement j_phone = xmlDoc.CreateElement("j_phone"); 
			j_phone.InnerText = string.Empty;
			XmlElement j_address = xmlDoc.CreateElement("j_address"); 
			j_address.InnerText = string.Empty;
			XmlElement s_name = xmlDoc.CreateElement("s_name");    
			s_name.InnerText = string.Empty;
			XmlElement s_phone = xmlDoc.CreateElement("s_phone"); 
			s_phone.InnerText = string.Empty;
			XmlElement s_address = xmlDoc.CreateElement("s_address"); 
			s_address.InnerText = string.Empty;
			//将子节点插入根节点中 根节点插入文档中
			root.AppendChild(address_sheng);
			root.AppendChild(address_shi);
			root.AppendChild(address_xian);
			root.AppendChild(j_name);
			root.AppendChild(j_phone);
			root.AppendChild(j_address);
			root.AppendChild(s_name);
			root.AppendChild(s_phone);
			root.AppendChild(s_address);
			xmlDoc.AppendChild(root);
			xmlDoc.Save(filePat);
			
			Debug.Log ("createXml OK!");
		}
	}
	
	//修改属性值
	private void UpdateXml(string sheng,string shi ,string xian)
		
	{
		
		string filePath = Application.persistentDataPath+"/city_tranform.xml";
		
		
		
		//首先判断是否已经创建了文件
		
		if(System.IO.File.Exists(filePath)){
			
			XmlDocument xmlDoc = new XmlDocument();
			
			xmlDoc.Load(filePath);
			
			// Only the children of the "city_tranform" root are scanned.
			XmlNodeList nodeList = xmlDoc.SelectSingleNode("city_tranform").ChildNodes;
			
			// Elements whose name matches none of the three address names, such as j_name or
			// s_phone, are left untouched and saved back as they were.
			foreach(XmlElement cou in nodeList){
				if (cou.Name == "address_sheng"){
					cou.InnerText = sheng;
					
				}else if (cou.Name == "address_shi"){
					
					cou.InnerText = shi;
				}else if(cou.Name == "address_xian"){
					
					cou.InnerText = xian;
				}
			}
			xmlDoc.Save(filePath);
			Debug.Log ("UpdateXml OK!");
		}
	}


	//修改属性值
	private void UpdatepXml(string sheng,string shi ,string xian)
		
	{
		
		string filePath = Application.persistentDataPath+"/person.xml";
		
		
		
		//首先判断是否已经创建了文件
		
		if(System.IO.File.Exists(filePath)){
			
			XmlDocument xmlDoc = new XmlDocument();
			
			xmlDoc.Load(filePath);
			
			XmlNodeList nodeList = xmlDoc.SelectSingleNode("person").ChildNodes;
			
			// The same matching is used for person.xml. The shifoudl, username and pwd elements
			// keep their stored values.
			foreach(XmlElement cou in nodeList){
				if (cou.Name == "sheng"){
					cou.InnerText = sheng;
					
				}else if (cou.Name == "shi"){
					
					cou.InnerText = shi;
				}else if(cou.Name == "xian"){
					
					cou.InnerText = xian;
				}
			}
			xmlDoc.Save(filePath);
			Debug.Log ("UpdateXml OK!");
		}
	}
	
	

	
	/// <summary>
	/// Builds person.xml with shifoudl set to "0" and every other element set to a single space.
	/// The address elements are overwritten right after by UpdatepXml.
	/// </summary>
	public void createpXml()
	{
		string filePat = Application.persistentDataPath+"/person.xml";
		//首先判断是否已经创建了文件
		if(!System.IO.File.Exists(filePat)){
			XmlDocument xmlDoc = new XmlDocument();
			//创建根节点
			XmlElement root = xmlDoc.CreateElement("person");
			//创建子节点
			XmlElement shifoudl = xmlDoc.CreateElement("shifoudl");
			shifoudl.InnerText = "0";
			XmlElement username = xmlDoc.CreateElement("username"); 
			username.InnerText = " ";
			XmlElement pwd = xmlDoc.CreateElement("pwd"); 
			pwd.InnerText = " ";
			
			XmlElement sheng = xmlDoc.CreateElement("sheng"); 
			sheng.InnerText = " ";
			XmlElement shi = xmlDoc.CreateElement("shi"); 
			shi.InnerText = " ";
			XmlElement xian = xmlDoc.CreateElement("xian"); 
			xian.InnerText = " ";

			//将子节点插入根节点中 根节点插入文档中
			root.AppendChild(shifoudl);
			root.AppendChild(username);
			root.AppendChild(pwd);
			root.AppendChild(sheng);
			root.AppendChild(shi);
			root.AppendChild(xian);
			xmlDoc.AppendChild(root);
			xmlDoc.Save(filePat);
			
			Debug.Log ("createXml OK!");
		}
	}
}
