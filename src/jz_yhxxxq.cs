/*
 * Builds one offer's detail view as a column of labels and images under tuwenhunpai_gg. jiaza_gg
 * shows the store name, resets the scroll panel and turns the HTML in gg_content into text with
 * img tags kept. It splits the result into pieces, places the title as wenzi2 under an existing
 * wenzi1, and passes each piece in order to chuangjiantupian or chuangjianwenzi. Each new element
 * is placed below the one made just before it. The counters tcount and zcount and the flags tu, zi
 * and start, which record what was placed last, are shared by all three methods.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class jz_yhxxxq : MonoBehaviour {


	private float kuan;
	private float gao;
	private float kuanbi;
	private float gaobi;
	public string gg_content;
	private	WWW www;
	public string title ;
	public string shop_name ;
	public string	shop_tel ;
	/// <summary>
	/// Number of the last image made; images are named tupian plus this number.
	/// </summary>
	public int tcount;
	/// <summary>
	/// Number of the last text label made, named wenzi plus this number; jiaza_gg sets it to 2 for
	/// the title.
	/// </summary>
	public int zcount;
	/// <summary>
	/// tu and zi record whether the last element placed was an image or a label; the placement
	/// branches choose by them.
	/// </summary>
	public bool tu;
	public bool zi;
	public UILabel dianming;
	public UIPanel weizhi;
	public GameObject leibiao_weizhi;
	public GameObject  wangluo_tishi;
	public UILabel shuaxin;
	public bool start = true;

	// Use this for initialization
	void Start () {
	
	}
		
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator jiaza_gg(){
		dianming.text = shop_name;
		wangluo_tishi.SetActive (false);
		yield return new WaitForSeconds(0.01f); 
		weizhi.clipOffset = new Vector2(0,0.704834f);
		leibiao_weizhi.transform.localPosition=new Vector3(0,-0.704834f,0);
		// Marks img tags so the next regex, which removes every tag, leaves them alone; they are
		// restored right after, so only image tags survive as markup.
		gg_content=gg_content.Replace("<img","'img");
		gg_content = Regex.Replace(gg_content, "<(.[^>]*)>", string.Empty);
		gg_content=gg_content.Replace("'img","<img");

		gg_content = gg_content.Replace("www.content-host.example", "203.0.113.10:8080");
		// Wraps every remaining tag in a marker string so the split below puts each img tag in a
		// piece of its own, with the text between tags in the other pieces.
		gg_content = gg_content.Replace("<", "WelleDex<");
		gg_content = gg_content.Replace(">", ">WelleDex");
		gg_content = gg_content.Replace("<p>", "");
		gg_content = gg_content.Replace("<div>", "");
		gg_content = gg_content.Replace("&nbsp;", " ");
		gg_content = gg_content.Replace("</p>", "");
		gg_content = gg_content.Replace("</div>", "");
		gg_content = gg_content.Replace("<br/>", "\r"); 
		gg_content = gg_content.Replace("&hellip;", "…");
		gg_content = gg_content.Replace("&amp;", "&");
		gg_content = gg_content.Replace("&mdash;", "-");
		gg_content = gg_content.Replace("&ldquo;", "“");
		gg_content = gg_content.Replace("&rdquo;", "”");
		gg_content = gg_content.Replace("。", " 。 ");
		gg_content = gg_content.Replace("、", " . ");
		gg_content = gg_content.Replace("&middot;", ".");
		gg_content = gg_content.Replace("&deg;","。");
		// Adjacent markers or a tag at either end give empty pieces, and each of these still
		// becomes a label of its own.
		string[] content = Regex.Split(gg_content, "WelleDex", RegexOptions.IgnoreCase);

	

		Debug.Log(gg_content);
		Debug.Log(title);
		zcount = 2;
		//【生成标题】
			GameObject o1 = (GameObject)Instantiate(Resources.Load("gg_xinxi_biaoti"));
			o1.name = "wenzi" + zcount;
			o1.transform.parent = GameObject.Find("tuwenhunpai_gg").transform;
		
			GameObject  item1 = GameObject.Find (o1.name);
			UILabel uitex = GameObject.Find (o1.name).GetComponent<UILabel>();
			uitex.text = title;
		
			// wenzi1 must already exist in the scene, since the title's y is that label's y minus
			// its height.
			GameObject t1 = GameObject.Find ("wenzi" + (zcount-1));
			UILabel zichangdu = GameObject.Find (t1.name).GetComponent<UILabel> ();
		
			float gao2 = t1.transform.localPosition.y - zichangdu.height;
			item1.transform.localPosition = new Vector3 (0, gao2,0);
			item1.transform.localScale = new Vector3 (1f, 1f, 1f);

			tu = false;
			zi=true;
			// With start false and zi true, the first piece is placed after the title by the
			// after-text branches.
			start = false;

		//【开始加载文字和图片】
		for (int i = 0; i < content.Length; i++) {
			// Only pieces containing src= are treated as images; any other piece is shown as text.
			if (content [i].Contains ("src=")) {
				if (content [i].Contains ("“")) {
					// Curly quotes become straight double quotes, and those become the single
					// quotes that the parsing below needs, as in jiazai_guanggao.
					content [i] = content [i].Replace ('“', '"').Replace ('”', '"');
				}
				content [i] = content [i].Replace ('"', '\'');
				if (content[i].Contains("width=") && content[i].Contains("height=")){
					// The offsets skip the attribute name and its opening quote: 7 for width=', 8
					// for height=' and 5 for src='. For width='640', the digits from kuandu1+7 to
					// the next quote give 640.
					int kuandu1 = content [i].IndexOf ("width=");
					int kuandu2 = content [i].IndexOf ("'", kuandu1 + 7);
					int diyici = content [i].IndexOf ("src=");
					int dierci = content [i].IndexOf ("'", diyici + 5);
					string U_dizhi = content [i].Substring (diyici + 5, dierci - diyici - 5);
					// int.Parse throws on a value that is not a plain integer, such as 100%, which
					// ends jiaza_gg before the remaining pieces are shown.
					int kuandu = int.Parse (content [i].Substring (kuandu1 + 7, kuandu2 - kuandu1 - 7));
					int gaodu1 = content [i].IndexOf ("height=");
					int gaodu2 = content [i].IndexOf ("'", gaodu1 + 8);
					int gaodu = int.Parse (content [i].Substring (gaodu1 + 8, gaodu2 - gaodu1 - 8));

					// StartCoroutine runs chuangjiantupian up to its first yield at once, so the
					// image is created, named and placed before the next piece is handled; only
					// the texture arrives later.
					StartCoroutine (chuangjiantupian (kuandu, gaodu, U_dizhi));
				} else {
					int diyici = content [i].IndexOf ("src=");
					int dierci = content [i].IndexOf ("'", diyici + 5);
					string U_dizhi = content [i].Substring (diyici + 5, dierci - diyici - 5);
					// Without both sizes, the image is laid out with an 800 by 400 ratio.
					StartCoroutine (chuangjiantupian (800, 400, U_dizhi));
				}
			} else {
				chuangjianwenzi (content [i]);
			}
		}

	}

	IEnumerator chuangjiantupian(int kuanxianshi , int gaoxianshi,string url){
		tcount++;
		Debug.Log("kuan"+kuanxianshi+ "   gao"+ gaoxianshi);
		if (start) {
				//【生成图片】
				GameObject o1 = (GameObject)Instantiate (Resources.Load ("gg_xinxi_tu"));
				o1.name = "tupian" + tcount;
				o1.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;

				GameObject item1 = GameObject.Find (o1.name);
				UITexture uitex = GameObject.Find (o1.name).GetComponent<UITexture> ();
				// gaobi is width over height; the element keeps the prefab's width and takes its
				// height from this ratio.
				gaobi = (float)kuanxianshi / (float)gaoxianshi;
				float tu_YUan_gao = uitex.width / gaobi;
				tu = true;
				zi = false;

				WWW w1 = new WWW (url.Trim ());
				yield return w1;
				// On a failed download, mainTexture is left as it was.
				if (w1.error == null) {
					uitex.mainTexture = w1.texture;
						}
				start = false;
			} else if (tu && !start) {
				GameObject o3 = (GameObject)Instantiate (Resources.Load ("gg_xinxi_tu"));
				o3.name = "tupian" + tcount;
				o3.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
				UITexture uit = GameObject.Find (o3.name).GetComponent<UITexture> ();

				GameObject t13 = GameObject.Find ("tupian" + (tcount - 1));
				gaobi = (float)kuanxianshi / (float)gaoxianshi;
				// Example: 800 by 400 gives gaobi 2, so a prefab 600 wide gets height 300.
				uit.height = (int)(uit.width / gaobi);
				// Placed 5 below the previous image, tupian(tcount-1), by this image's height.
				float gao2 = t13.transform.localPosition.y - uit.height;
				GameObject item3 = GameObject.Find (o3.name);
				item3.transform.localPosition = new Vector3 (0, gao2 - 5f, 0);
				tu = true;
				zi = false;

				WWW w1 = new WWW (url);
				yield return w1;
				if (w1.error == null) {
					uit.mainTexture = w1.texture;
				}
				start = false;
			} else if (zi && !start) {
				GameObject o3 = (GameObject)Instantiate (Resources.Load ("gg_xinxi_tu"));
				o3.name = "tupian" + tcount;
				o3.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
				UITexture uit = GameObject.Find (o3.name).GetComponent<UITexture> ();


				gaobi = (float)kuanxianshi / (float)gaoxianshi;
				uit.height = (int)(uit.width / gaobi);
				string icksd = "uit.height/gaobi:" + uit.height / gaobi + "";
				GameObject t13 = GameObject.Find ("wenzi" + zcount);
				UILabel uitex = GameObject.Find (t13.name).GetComponent<UILabel> ();
				// After text, the image goes below the last label: that label's y, minus its
				// height, minus this image's height, minus 5.
				float gao2 = t13.transform.localPosition.y - uitex.height - uit.height;
		
				Debug.Log (uitex.height);
				Debug.Log (gao2);

				GameObject item3 = GameObject.Find (o3.name);
				item3.transform.localPosition = new Vector3 (0, gao2 - 5f, 0);
				start = false;
				tu = true;
				zi = false;

				WWW w1 = new WWW (url);
				yield return w1;
				if (w1.error == null) {
					uit.mainTexture = w1.texture;
				}

			}
	}
		

		//【生成文字方法】
		void chuangjianwenzi(string textt){
			// Incremented first, so this label takes the next wenzi number and wenzi(zcount-1) is
			// the label before it.
			zcount++;
			if (start) {
				GameObject o2 = (GameObject)Instantiate (Resources.Load ("gg_xinxi_wz"));
				o2.name = "wenzi" + zcount;
				o2.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;
	
				GameObject item2 = GameObject.Find (o2.name);
				UILabel uitex = GameObject.Find (o2.name).GetComponent<UILabel> ();
				uitex.text = textt;
				item2.transform.localPosition = new Vector3 (0, 0, 0);
				item2.transform.localScale = new Vector3 (1f, 1f, 1f);
			


			} else if (!start && zi) {
				GameObject o2 = (GameObject)Instantiate (Resources.Load ("gg_xinxi_wz"));
				o2.name = "wenzi" + zcount;
				o2.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;

				GameObject item2 = GameObject.Find (o2.name);
				UILabel uitex = GameObject.Find (o2.name).GetComponent<UILabel> ();
				uitex.text = textt;
				GameObject t12 = GameObject.Find ("wenzi" + (zcount - 1));
				UILabel zichangdu = GameObject.Find (t12.name).GetComponent<UILabel> ();

				// Stacks 5 below the previous label: its y minus its height.
				float gao2 = t12.transform.localPosition.y - zichangdu.height;
				item2.transform.localPosition = new Vector3 (0, gao2-5, 0);
				item2.transform.localScale = new Vector3 (1f, 1f, 1f);

			
			} else if (!start && tu) {
				GameObject o2 = (GameObject)Instantiate (Resources.Load ("gg_xinxi_wz"));
				o2.name = "wenzi" + zcount;
				o2.transform.parent = GameObject.Find ("tuwenhunpai_gg").transform;

				GameObject item2 = GameObject.Find (o2.name);
				UILabel uitex = GameObject.Find (o2.name).GetComponent<UILabel> ();
				uitex.text = textt;

				// After an image, the label goes 10 below the y of the most recent image,
				// tupian(tcount).
				GameObject t12 = GameObject.Find ("tupian" + tcount);

				float gao2 = t12.transform.localPosition.y;
				item2.transform.localPosition = new Vector3 (0, gao2 -10, 0);
				item2.transform.localScale = new Vector3 (1f, 1f, 1f);

			}

			// Every label marks text as the last element, so the next image or label stacks under
			// it.
			tu = false;
			zi = true;
			start = false;

		}

}
