/*
 * Selects a group-buy category from a grid of these buttons. A click shows the voucher view and
 * highlights its tab. If this button is already chosen, the click only closes the chooser.
 * Otherwise the button becomes the only chosen one, its name goes on the chooser label, and
 * tg_jz_shangjia reloads stores with this keyword.
 */
using UnityEngine;

public class tg_fenlei_xz : MonoBehaviour
{

	public GameObject tg_xuanze;
	public string keyword = "团购";
	/// <summary>
	/// Whether this button is the chosen category; at most one in wm_tgfl_UIGrid is left true.
	/// </summary>
	public bool zhege;
	public GameObject yhq ;
	public GameObject yhxx;
	public UILabel ziji;
	public UILabel yhxx_l;


		
		void Start ()
		{

		}


		
		// Update is called once per frame
		void Update ()
		{



		}

		void OnClick ()
		{
				
		StopAllCoroutines ();
		yhq.SetActive (true);
		yhxx.SetActive (false);
		ziji.color = new Color (70f / 255, 200f / 255, 250f / 255);
		yhxx_l.color = new Color (100f / 255, 100f / 255, 100f / 255);
		UISprite back = GameObject.Find ("shang_xia_Sprite").GetComponent<UISprite> ();
		back.spriteName = "xia";



		if (zhege) {
			tg_xuanze.SetActive (false);
		} else {
			zhege = true;
			UILabel label = GameObject.Find ("Button_tgxuanze/Label").GetComponent<UILabel> ();

			if (this.gameObject.name == "Button_all") {
				label.text = "代金券";
			} else {
				// Every button except Button_all shows the text of its first child label on the
				// chooser.
				label.text = this.gameObject.GetComponentInChildren<UILabel> ().text;
			}

			tg_fenlei_xz[] lists = GameObject.Find ("wm_tgfl_UIGrid").GetComponentsInChildren<tg_fenlei_xz> ();
			foreach (tg_fenlei_xz goss in lists) {
				// Clears every other button in the grid, so only this one stays chosen.
				if (goss != this) {
					goss.zhege = false;
				}
			}


			tg_jz_shangjia aaa = GameObject.Find ("UI Root_tuangou_sj/sjtg_jz").GetComponent<tg_jz_shangjia> ();
			aaa.keyword = keyword;

			GameObject.Find ("sjtg_jz").SendMessage ("jiazaidipu");
			tg_xuanze.SetActive (false);
				
		}



		}
}
