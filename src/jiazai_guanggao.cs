/*
 * Builds an article under tuwenhunpai_gg from HTML-like text. jiaza_gg strips the markup, keeping
 * img tags, splits the result into text and image pieces, and lays them out top to bottom below
 * wenzi1 and a title label. Each new item is placed relative to the last one created, found by the
 * names wenziN and tupianN through zcount and tcount. The flags tu and zi record whether that last
 * item was an image or text.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Text.RegularExpressions;
public class jiazai_guanggao : MonoBehaviour {
	public string gg_content;
	public string title;
	public int tcount;
	public int zcount;
	
	float kuan;
	float gao;
	public bool tu;
	public bool zi;
	float kuanbi;
	float gaobi;
	WWW www;
	
	public UIPanel weizhi;
	public GameObject leibiao_weizhi;
	public bool start=true; //判断是否是第一个
	public GameObject wangluo_tishi;
	public UILabel shuaxin;
	void Start () {
	
	}
	
	void Update () {
		
	}
	IEnumerator jiaza_gg(){
		wangluo_tishi.SetActive (false);
		
		yield return new WaitForSeconds (0.01f);
		// Scrolls the panel and list back to the top before the old article is removed.
		weizhi.clipOffset=new Vector2(0,0);
		leibiao_weizhi.transform.localPosition=new Vector3(0,0,0);
		
		GameObject sp_list = GameObject.Find("tuwenhunpai_gg");
		if(sp_list.transform.childCount>0){
			for (int i=0; i<sp_list.transform.childCount; i++) {
				GameObject go = sp_list.transform.GetChild(i).gameObject;
				if(go.name!="wenzi1"){
					// Hidden at once, so the name lookups below find the new items, not these.
					go.SetActive(false);
					Destroy(go);
				}
			}
		}
		// Image tags are masked as 'img so the regex, which removes every other tag, keeps them;
		// the mask is undone right after.
		gg_content=gg_content.Replace("<img","'img");	//保存图片的内容
		gg_content=Regex.Replace(gg_content,"<(.[^>]*)>",string.Empty);
		gg_content=gg_content.Replace("'img","<img");
		
		// Rewrites one host name in the image links to a fixed host and port.
		gg_content=gg_content.Replace("www.portal.example","203.0.113.10:8080");
		// Every remaining tag is wrapped in the WelleDex marker so the split separates tags from
		// text. Example: ab<img src='x'>cd becomes abWelleDex<img src='x'>WelleDexcd and splits
		// into ab, <img src='x'> and cd.
		gg_content=gg_content.Replace("<","WelleDex<");
		gg_content=gg_content.Replace(">",">WelleDex");
			gg_content=gg_content.Replace ("<p>", string.Empty);
			gg_content=gg_content.Replace ("<div>", string.Empty);
			gg_content=gg_content.Replace ("&nbsp;", " ");
			gg_content=gg_content.Replace ("</p>", string.Empty);
			gg_content=gg_content.Replace ("</div>", string.Empty);
			gg_content=gg_content.Replace ("<br/>", "\r");
			gg_content=gg_content.Replace ("&hellip;", "…");
			gg_content=gg_content.Replace ("&amp;", "&");
			gg_content=gg_content.Replace ("&mdash;", "-");
			gg_content=gg_content.Replace ("&ldquo;", "“");
			gg_content=gg_content.Replace ("&rdquo;", "”");
		// 排列问题
			gg_content=gg_content.Replace ("。", " 。 ");
			gg_content=gg_content.Replace ("、", " . ");
			gg_content=gg_content.Replace ("&middot;", ".");
			gg_content=gg_content.Replace ("&deg;", "。");
		string[] content = Regex.Split(gg_content,"WelleDex",RegexOptions.IgnoreCase);
		Debug.Log(gg_content);
		Debug.Log(title);
		// The title is wenzi2, placed below wenzi1 by that label's height: with wenzi1 at y 0 and
		// height 40, it lands at -40. Text labels then start at wenzi3. The flags below make the
		// first piece follow the title.
		zcount=2;
		GameObject aaa;
		aaa = (GameObject)Instantiate (Resources.Load ("gg_xinxi_biaoti"));
		aaa.name = "wenzi" + zcount;
		aaa.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
		
		GameObject item1 = GameObject.Find (aaa.name);
		UILabel uitex = GameObject.Find (aaa.name).GetComponent<UILabel> ();
		uitex.text = title;
		
		GameObject t1 = GameObject.Find("wenzi"+(zcount-1));
		UILabel zichangdu= GameObject.Find (t1.name).GetComponent<UILabel> ();
		float gao2 = t1.transform.localPosition.y - (zichangdu.height);
		item1.transform.localPosition = new Vector3 (0, gao2, 0);
		
		item1.transform.localScale = new Vector3 (1f, 1f, 1f);
		tu = false;
		zi = true;
		start = false;
		// chuangjiantupian runs at once up to its download, so each image is created, placed and
		// flagged before the loop reaches the next piece; only its texture arrives later.
		for (int i = 0; i < content.Length; i++) {
			if(content[i].Contains("src=")){
				if(content[i].Contains("“")){
					// Curly quotes become straight double quotes, and those become the single
					// quotes that the attribute parsing below looks for.
					content[i]=content[i].Replace('“','"').Replace('”','"');
				}
				// Quotes become single quotes, which the IndexOf calls below look for, so the
				// attribute values must be quoted.
				content[i]=content[i].Replace('"','\'');
				if(content[i].Contains("width=")&&content[i].Contains("height=")){
					// width= is six characters, so +7 skips it and the opening quote; for
					// width='800' the text between the quotes is 800. height= and src= use +8 and
					// +5 the same way. If int.Parse meets a value that is not a plain integer, it
					// throws and ends this coroutine, so later pieces are not built.
					int kuandu1=content[i].IndexOf("width=");
					int kuandu2=content[i].IndexOf("'",(kuandu1+7));
					
					int diyici=content[i].IndexOf("src=");
					int dierci=content[i].IndexOf("'",diyici+5);
					string U_dizhi=content[i].Substring(diyici+5,dierci-diyici-5);//图片地址
					
					int kuandu=int.Parse(content[i].Substring(kuandu1+7,kuandu2-kuandu1-7));//图片宽度
					
					int gaodu1=content[i].IndexOf("height=");
					int gaodu2=content[i].IndexOf("'",gaodu1+8);
					int gaodu=int.Parse(content[i].Substring(gaodu1+8,gaodu2-gaodu1-8));//图片高度
					
				StartCoroutine (chuangjiantupian (kuandu, gaodu, U_dizhi));
				}else{
					
					int diyici=content[i].IndexOf("src=");
					int dierci=content[i].IndexOf("'",diyici+5);
					string U_dizhi=content[i].Substring(diyici+5,dierci-diyici-5);//图片地址
					
					// Without both size attributes the image is given a 2:1 shape.
					StartCoroutine (chuangjiantupian (800, 400, U_dizhi));
				}
				
			}else{
				chuangjianwenzi(content[i]);
			}
		}
	}	
	/// <summary>
	/// The height follows the given aspect at the prefab's width: 800 by 400 gives gaobi 2, so a
	/// width of 600 gets height 300.
	/// </summary>
	IEnumerator chuangjiantupian(int kuanxianshi, int gaoxianshi, string url){
		tcount++;
		
		Debug.Log ("kuan"+kuanxianshi + "   gao"+gaoxianshi);
		if (start) {
			GameObject aaa;
			aaa = (GameObject)Instantiate (Resources.Load ("gg_xinxi_tu"));
			aaa.name = "tupian" + tcount;
			aaa.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
			
			GameObject item1 = GameObject.Find (aaa.name);
			UITexture uitex = GameObject.Find (aaa.name).GetComponent<UITexture> ();
			
			gaobi = (float)kuanxianshi / (float)gaoxianshi;		
			float tu_YUan_gao=uitex.width/gaobi;   //计算原始图片的高度
			tu = true;
			zi = false;

			WWW w1 = new WWW (url.Trim());
			yield return w1;
			if (w1.error == null) {
				uitex.mainTexture=w1.texture;
			}
			start = false;
		} else if (tu && !start) {
			GameObject aaa;   
			aaa = (GameObject)Instantiate (Resources.Load ("gg_xinxi_tu"));
			aaa.name = "tupian" + tcount;
			aaa.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
			UITexture uit = GameObject.Find (aaa.name).GetComponent<UITexture> ();
			

			GameObject t1 = GameObject.Find("tupian"+(tcount-1));
			gaobi = (float)kuanxianshi / (float)gaoxianshi;
			uit.height=(int)(uit.width/gaobi);
			float gao2 = t1.transform.localPosition.y - (uit.height);
			GameObject item1 = GameObject.Find (aaa.name);
			item1.transform.localPosition = new Vector3 (0, gao2-5, 0);
			
			tu = true;
			zi = false;
			WWW w1 = new WWW (url);
			yield return w1;
			if (w1.error == null) {
				uit.mainTexture=w1.texture;
			}
			start = false;
		} else if (zi && !start) {  
			GameObject aaa;
			aaa = (GameObject)Instantiate (Resources.Load ("gg_xinxi_tu"));
			aaa.name = "tupian" + tcount;
			aaa.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
			UITexture uit = GameObject.Find (aaa.name).GetComponent<UITexture> ();
			gaobi = (float)kuanxianshi / (float)gaoxianshi;
			uit.height=(int)(uit.width/gaobi);
			string asasaadd="uit.height/gaobi:"+(uit.height/gaobi)+string.Empty;
			GameObject t1 = GameObject.Find("wenzi"+zcount);
			UILabel uitex= GameObject.Find (t1.name).GetComponent<UILabel> ();
			
			
			float gao2 = t1.transform.localPosition.y - uitex.height-uit.height;
			Debug.Log(uitex.height);
			Debug.Log(gao2);
			GameObject item1 = GameObject.Find (aaa.name);
			item1.transform.localPosition = new Vector3 (0, gao2-5, 0);
			
			start = false;
			tu = true;
			zi = false;
			WWW w1 = new WWW (url);
			yield return w1;
			// On a failed download the item keeps its place with no texture.
			if (w1.error == null) {
				uit.mainTexture=w1.texture;
			}
		}
	}
	
	void chuangjianwenzi(string textt) {
		zcount++;
		if (start) {
			GameObject aaa;
			aaa = (GameObject)Instantiate (Resources.Load ("gg_xinxi_wz"));
			aaa.name = "wenzi" + zcount;
			aaa.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
			
			GameObject item1 = GameObject.Find (aaa.name);
			UILabel uitex = GameObject.Find (aaa.name).GetComponent<UILabel> ();
			
			uitex.text = textt;
			item1.transform.localPosition = new Vector3 (0, 0, 0);
			item1.transform.localScale = new Vector3 (1f, 1f, 1f);
		} else if (!start && zi) {
			GameObject aaa;
			aaa = (GameObject)Instantiate (Resources.Load ("gg_xinxi_wz"));
				
			aaa.name = "wenzi" + zcount;
			aaa.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
			
			GameObject item1 = GameObject.Find (aaa.name);
			UILabel uitex = GameObject.Find (aaa.name).GetComponent<UILabel> ();
			
			uitex.text = textt;
			

			GameObject t1 = GameObject.Find("wenzi"+(zcount-1));
			UILabel zichangdu= GameObject.Find (t1.name).GetComponent<UILabel> ();
			float gao2 = t1.transform.localPosition.y - (zichangdu.height);
			item1.transform.localPosition = new Vector3 (0, gao2-5, 0);
			
			item1.transform.localScale = new Vector3 (1f, 1f, 1f);
		} else if (!start && tu) {
			GameObject aaa;
			aaa = (GameObject)Instantiate (Resources.Load ("gg_xinxi_wz"));
			aaa.name = "wenzi" + zcount;
			aaa.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
			
			GameObject item1 = GameObject.Find (aaa.name);
			UILabel uitex = GameObject.Find (aaa.name).GetComponent<UILabel> ();
			
			uitex.text = textt;
			
			
			GameObject t1 = GameObject.Find("tupian"+tcount);
			float gao2 = t1.transform.localPosition.y;
			item1.transform.localPosition = new Vector3 (0,gao2-10, 0);

			
			item1.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		tu = false;
		zi = true;
		start = false;
	}
}
