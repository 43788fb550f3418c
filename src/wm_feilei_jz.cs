/*
 * One category option in a dropdown. A click recolours the labels and the arrow. If this option is
 * not the selected one, it marks itself selected, clears zhege on its siblings under
 * wm_sjfl_UIGrid and copies its label text to the button. It then passes keyword to waimai_dianpu
 * and wm_dp_jzgd and sends jiazaidipu to reload the shop list.
 */
using UnityEngine;

public class wm_feilei_jz : MonoBehaviour {

	public GameObject xuanze;
    public bool zhege;

    public UILabel zijide_color;
    public UILabel qita_color;

	public string keyword="外卖全部口味";
	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {

		
	}
	
	void OnClick(){
		//上下的符号箭头、文字本文框失效
		UISprite shang_xia = GameObject.Find ("shang_xia_Sprite").GetComponent<UISprite> ();
        shang_xia.spriteName = "xia";
        zijide_color.color = new Color(85f / 255f, 205f / 255f, 244f / 255f);
        qita_color.color = new Color(100f / 255f, 100f / 255f, 100f / 255f);
        shang_xia.color = new Color(85f / 255f, 205f / 255f, 244f / 255f);

		// Choosing the option that is already selected only closes the list, with no reload.
		if (zhege) {
			xuanze.SetActive(false);
		} else {
			zhege=true;
			UILabel wenzi=GameObject.Find("Button_xuanze/Label").GetComponent<UILabel>();
			wenzi.text=gameObject.GetComponentInParent<UILabel>().text;
			
			wm_feilei_jz[] alist = GameObject.Find ("wm_sjfl_UIGrid").GetComponentsInChildren<wm_feilei_jz> ();
			foreach(wm_feilei_jz ysp2 in alist){
				// Siblings are matched by GameObject name, so an option sharing this one's name
				// keeps its flag.
				if(ysp2.gameObject.name!=gameObject.name){
					ysp2.zhege=false;
				}
			}
			waimai_dianpu fenleijiazai = GameObject.Find ("dpfl_jiazai").GetComponent<waimai_dianpu> ();
			fenleijiazai.keyword = keyword;
				//下面为加载更多
			wm_dp_jzgd jzgd = GameObject.Find ("wm_sj_jzgd").GetComponent<wm_dp_jzgd> ();
			jzgd.keyword = keyword;
			// Paging restarts at page 2 with count 16, to follow a fresh first page of 15.
			jzgd.page = 2;
			jzgd.count = 16;

			GameObject.Find("dpfl_jiazai").SendMessage("jiazaidipu");
			xuanze.SetActive(false);
		}
		}
}
