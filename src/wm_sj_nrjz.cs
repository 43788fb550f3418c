using UnityEngine;
using System.Collections;

public class wm_sj_nrjz : MonoBehaviour
{
		public string shangjia_Id;//店铺ID
		public string tu_name;//商家图片名称
		public string sj_name;//商店名称
		public string qisongjia;//配送费
		public string sj_tel;//商店电话
		public string quantianbiaozhi;//是否营业标志
		public string shifo_peisong;//是否配送
		public string peisong_price;//配送价格
		public bool tuxiazai;
		public string shangjia_ID;
	
	// Use this for initialization
	void Start ()
	{
			
	}
	
	// Update is called once per frame
	void Update ()
	{
			if (tuxiazai) {
					UITexture tu = GameObject.Find (gameObject.name + "/UItex").GetComponent<UITexture> ();
					if (tu.mainTexture == null) {
							StartCoroutine (sj_sjnrjz ());
					}
					tuxiazai=false;
			}
	}
	void OnClick ()
	{
		wm_dp_caidanxianshi cd_dp_suju = GameObject.Find ("wm_sj_caidan").GetComponent<wm_dp_caidanxianshi> ();	
		cd_dp_suju.sj_name = sj_name;
		cd_dp_suju.qisongjia = qisongjia;
		cd_dp_suju.sj_tel = sj_tel;
		cd_dp_suju.quantianyingye = quantianbiaozhi;
		cd_dp_suju.shifo_peisong = shifo_peisong;
		cd_dp_suju.peisong_price = peisong_price;
		cd_dp_suju.shangjia_ID=shangjia_ID;
		GameObject.Find ("wm_sj_caidan").SendMessage("xs_caidan");
	}
	IEnumerator sj_sjnrjz ()
	{
			int hour = System.DateTime.Now.Hour;//小时     
			if (hour < 9 || hour >= 22) {
					if (quantianbiaozhi.Contains ("否")) {
							UITexture beijing = GameObject.Find (gameObject.name + "/UItex").GetComponent<UITexture> ();
							
#if UNITY_ANDROID
							
							string filepath = Application.streamingAssetsPath;
							Debug.Log (filepath);
							WWW wwq = new WWW (filepath + "/zbye.png");        
#endif
							
#if UNITY_IPHONE
							string filepath = Application.streamingAssetsPath;
							Debug.Log(filepath);
							WWW wwq = new WWW("file://" + filepath + "/zbye.png"); 
										
#endif
							
							
							yield return wwq;
							
							if (wwq.error == null) {
									
									beijing.mainTexture = wwq.texture;
							}
							yield break;
					}	
			}
		
				
			dizhi url=new dizhi();
			string t_dizhi = url.tu_jiekou;
#if UNITY_EDITOR||UNITY_STANDALONE

			WWW wq = new WWW (t_dizhi+tu_name);     
			
#else
			WWW wq=new WWW ("jar:file://" + Application.dataPath + "!/assets/bangbang/"+tu_name);//商家主界面左侧头像
#endif
			
			
			yield return wq;
			if (wq.error == null) {
					UITexture tu = GameObject.Find (gameObject.name + "/UItex").GetComponent<UITexture> ();
					
					tu.mainTexture = wq.texture;
			} else {
					Debug.Log ("meiyoutu");
			}
	}
}
