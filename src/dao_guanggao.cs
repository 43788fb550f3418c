using UnityEngine;
using System.Collections;
using LitJson;
/// <summary>
/// Home-screen banner strip holding exactly five slots; g1, title and contents are indexed 0 to 4
/// in parallel.
/// </summary>
public class dao_guanggao : MonoBehaviour {
	public UITexture[] g1;
	public GameObject guanggao_ye;
	public GameObject zhuye;
	public string[] title=new string[5];
	public string[] contents;
	public bool panduanwancheng;
	private bool panding;
	/// <summary>
	/// The load starts one short wait after Start instead of in the same frame.
	/// </summary>
	IEnumerator Start () {
		yield return new WaitForSeconds (0.01f);
		StartCoroutine(jiazai());
	}
	
	void Update () {
		// panding is true only when all five banners have a texture.
		panding = g1[0].mainTexture!=null&&g1[1].mainTexture!=null&&g1[2].mainTexture!=null&&g1[3].mainTexture!=null&&g1[4].mainTexture!=null;
		// When loading is done but a banner is still missing, this runs the same follow-up as
		// below and then reloads once more; only empty slots download again.
		if(panduanwancheng&&!panding){
			huodong_5 xinxi_1 = GameObject.Find("Button_hd1").GetComponent<huodong_5>();
			// A non-empty content on the first activity button is taken to mean the activities are
			// already loaded, so they only fetch their images; otherwise the logo object loads
			// them.
			if (xinxi_1.content!=string.Empty) {
				huodong_5[] xinxi = GameObject.Find("zhujiemian").GetComponentsInChildren<huodong_5>(); //前5个活动
				foreach(huodong_5 i in xinxi){
					i.tupianjiaza=true;
				}
			}else {
				GameObject.Find("logo").SendMessage("jzyhhd",null,SendMessageOptions.DontRequireReceiver);
			}
			GameObject.Find("Button_gonggao").SendMessage("xianshi",null,SendMessageOptions.DontRequireReceiver);
			StartCoroutine(jiazai());
			panduanwancheng=false;
		}
		if(panduanwancheng){
			huodong_5 xinxi_1 = GameObject.Find("Button_hd1").GetComponent<huodong_5>();
			if (xinxi_1.content!=string.Empty) {
				huodong_5[] xinxi = GameObject.Find("zhujiemian").GetComponentsInChildren<huodong_5>(); //前5个活动
				foreach(huodong_5 i in xinxi){
					i.tupianjiaza=true;
				}
			}else {
				GameObject.Find("logo").SendMessage("jzyhhd",null,SendMessageOptions.DontRequireReceiver);
			}
			GameObject.Find("Button_gonggao").SendMessage("xianshi",null,SendMessageOptions.DontRequireReceiver);
			panduanwancheng=false;
		}
	}
	void OnClick(){
		// Only the first active, loaded slot in index order opens, so this assumes just one banner
		// is visible at a time.
		if(g1[0].gameObject.activeSelf&&g1[0].mainTexture!=null){
			// Banners with blank content open nothing.
			if(contents[0].Trim()!=string.Empty){
				guanggao_ye.SetActive(true);
				jiazai_guanggao g1_c=GameObject.Find("jz_gg_Camera").GetComponent<jiazai_guanggao>();
				g1_c.gg_content=contents[0];
				g1_c.title = title[0];
				// gg_content and title must be set before the message is sent, because jiaza_gg
				// reads them when it starts.
				GameObject.Find("jz_gg_Camera").SendMessage("jiaza_gg");
				zhuye.SetActive(false);
			}
		}else if(g1[1].gameObject.activeSelf&&g1[1].mainTexture!=null){
			if(contents[1].Trim()!=string.Empty){
				guanggao_ye.SetActive(true);
				jiazai_guanggao g1_c=GameObject.Find("jz_gg_Camera").GetComponent<jiazai_guanggao>();
				g1_c.gg_content=contents[1];
				g1_c.title = title[1];
				GameObject.Find("jz_gg_Camera").SendMessage("jiaza_gg");
				zhuye.SetActive(false);
			}
		}else if(g1[2].gameObject.activeSelf&&g1[2].mainTexture!=null){
			if(contents[2].Trim()!=string.Empty){
				guanggao_ye.SetActive(true);
				jiazai_guanggao g1_c=GameObject.Find("jz_gg_Camera").GetComponent<jiazai_guanggao>();
				g1_c.gg_content=contents[2];
				g1_c.title = title[2];
				GameObject.Find("jz_gg_Camera").SendMessage("jiaza_gg");
				zhuye.SetActive(false);
			}
		}else if(g1[3].gameObject.activeSelf&&g1[3].mainTexture!=null){
			if(contents[3].Trim()!=string.Empty){
				guanggao_ye.SetActive(true);
				jiazai_guanggao g1_c=GameObject.Find("jz_gg_Camera").GetComponent<jiazai_guanggao>();
				g1_c.gg_content=contents[3];
				g1_c.title = title[3];
				GameObject.Find("jz_gg_Camera").SendMessage("jiaza_gg");
				zhuye.SetActive(false);
			}
		}else if(g1[4].gameObject.activeSelf&&g1[4].mainTexture!=null){
			if(contents[4].Trim()!=string.Empty){
				guanggao_ye.SetActive(true);
				jiazai_guanggao g1_c=GameObject.Find("jz_gg_Camera").GetComponent<jiazai_guanggao>();
				g1_c.gg_content=contents[4];
				g1_c.title = title[4];
				GameObject.Find("jz_gg_Camera").SendMessage("jiaza_gg");
				zhuye.SetActive(false);
			}
		}
	}
	IEnumerator jiazai(){
		dizhi url=new dizhi();
		WWWForm form = new WWWForm ();
		form.AddField ("Type", "adlist");
		form.AddField ("Key",url.key_jiekou);
		form.AddField ("Province","河南省"); 
		form.AddField ("City","许昌市"); 
		form.AddField ("County","魏都区"); 
		// The server is asked for 5 items, matching the five slots; a longer MerMsg would index
		// past g1, title and contents.
		form.AddField ("Count","5"); 
		form.AddField ("typeid","0"); 

		WWW wq = new WWW (url.jiekou,form);
		yield return wq;
		if (wq.error == null) {
			Debug.Log(wq.text);

			// Success is judged by "200" appearing anywhere in the body, not by a parsed status
			// field.
			if (wq.text.Contains("200")) {
				
				JsonData jd = JsonMapper.ToObject(wq.text);
				JsonData jdItems =jd["MerMsg"];
				for(int i=0;i<jdItems.Count;i++){
					// Slots that already have an image are not downloaded again during a reload,
					// but their text is still updated.
					if(g1[i].mainTexture==null){
						StartCoroutine(t_jz(g1[i],url.guanggao_jiekou+(string)jdItems[i]["图片"]));
					}
					contents[i]=(string)jdItems[i]["内容"];
					title[i]=(string)jdItems[i]["标题"];
				}
			}
		}
	}
	/// <summary>
	/// Puts the downloaded image on the slot; if the download fails, the slot keeps a null texture
	/// and Update keeps panding false.
	/// </summary>
	IEnumerator t_jz(UITexture xs_t,string dizhi){
		WWW w1 = new WWW (dizhi);
		yield return w1;
		if (w1.error == null) {
			xs_t.mainTexture=w1.texture;
		}
	}
}
