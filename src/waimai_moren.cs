/*
 * On click, asks the dizhi endpoint for a total count (MesCount) and stores it on
 * waimai_jiazaigengduo. It then fills waimai_UIGrid with up to 15 waimai rows, each sent nrjiazai
 * to load its content. When more than 15 exist, it also places a zc_jzgd load-more row below them
 * and leaves the rest to waimai_jiazaigengduo.
 */
using UnityEngine;
using System.Collections;

public class waimai_moren : MonoBehaviour {

	public UISprite aaa;
	public GameObject bbb;
	public UIGrid grid;
	/// <summary>
	/// Next row number; it is never reset, so a second click continues naming rows from where the
	/// first stopped.
	/// </summary>
	int count=1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick(){
		StartCoroutine (jiazaimore());
	}

	IEnumerator jiazaimore(){
		dizhi lujing = new dizhi ();
		string jiekou = lujing.jiekou;
		WWWForm form = new WWWForm ();
		form.AddField ("key", "YOUR_API_KEY");
		form.AddField ("type", "MesCount");
		form.AddField ("id", "1");
		WWW w1 = new WWW (jiekou,form);
		yield return w1;
		if (w1.error == null) {
			// The reply body must be a bare integer; int.Parse throws otherwise.
			int zongshu = int.Parse (w1.text.Trim ());
			waimai_jiazaigengduo zc = GameObject.Find ("wamai_jzgd").GetComponent<waimai_jiazaigengduo> ();
			zc.zongshuo = zongshu;
			// yijiazai is set to 15 even when fewer rows are built.
			zc.yijiazai = 15;
			if (zongshu <= 15) {
				for (int i = 0; i < zongshu; i++) {
					GameObject o = (GameObject)Instantiate (Resources.Load ("waimai"));
					o.name = "item" + count;
					o.transform.parent = GameObject.Find ("waimai_UIGrid").transform;
					GameObject item = GameObject.Find (o.name);
					item.transform.localPosition = new Vector3 (1000, 10000, 0);
					item.transform.localScale = new Vector3 (1, 1, 1);
					count++;
					grid.repositionNow = true;
					GameObject.Find (o.name).SendMessage ("nrjiazai");
				}

			} else if (zongshu > 15) {
				for (int i = 0; i < 15; i++) {
					GameObject o = (GameObject)Instantiate (Resources.Load ("waimai"));
					o.name = "item" + count;
					o.transform.parent = GameObject.Find ("waimai_UIGrid").transform;
					GameObject item = GameObject.Find (o.name);
					item.transform.localPosition = new Vector3 (1000, 10000, 0);
					item.transform.localScale = new Vector3 (1, 1, 1);
					count++;
					grid.repositionNow = true;
					GameObject.Find (o.name).SendMessage ("nrjiazai");
				}

				// A short wait comes before placing the load-more row; with count at 16 after 15
				// rows, y = -(14*220+160) = -3240.
				yield return new WaitForSeconds (0.01f);
				GameObject jzgd = (GameObject)Instantiate (Resources.Load ("wm_zc_jzgd"));
				jzgd.name = "zc_jzgd";
				jzgd.transform.parent = GameObject.Find ("waimai_UIGrid").transform;
				GameObject zc_jzgd = GameObject.Find (jzgd.name);
				int y = -((count - 2) * 220 + 160);
				zc_jzgd.transform.localPosition = new Vector3 (0, y, 0);
				zc_jzgd.transform.localScale = new Vector3 (1, 1, 1);
			}
		} else {
			Debug.Log ("网络错误！");
		}
	}
}
