using UnityEngine;
using System.Collections;

public class budianjia : MonoBehaviour
{
		public string id;
		public string uid;
		public string time;
		public string pic_name;
		public string content;
		public string address;
		public string cishu;
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
		//加载图片
		IEnumerator jiazai_pic ()
		{dizhi url=new dizhi();
				UITexture aa = GameObject.Find (gameObject.name + "/Texture").GetComponent<UITexture> ();
			
			
#if UNITY_EDITOR||UNITY_STANDALONE
				WWW wq = new WWW (url.bpic_jiekou+pic_name);
#else
				WWW wq = new WWW ("jar:file://" + Application.dataPath + "!/assets/bangbang/"+pic_name);
#endif		
				yield return wq;
				if (wq.error == null) {
						aa.mainTexture = wq.texture;
				}
		}
}
