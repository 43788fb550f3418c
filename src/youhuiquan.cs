/*
 * Switches back to vouchers. It shows the voucher panel, labels the chooser, sets the store
 * keyword to 全部 and clears all seven category buttons. The next category tap then takes the
 * reloading path. It also reloads stores and hides the shangjia panel.
 */
using UnityEngine;

public class youhuiquan : MonoBehaviour {
	public GameObject shangjia;
	public GameObject youhuiq;
	public UILabel xuanzexianshi;
	public tg_fenlei_xz all;
	public tg_fenlei_xz ms;
	public tg_fenlei_xz jd;
	public tg_fenlei_xz dy;
	public tg_fenlei_xz xx;
	public tg_fenlei_xz lr;
	public tg_fenlei_xz KTV;


	// Use this for initialization
	void Start () {
	
	}


	// Update is called once per frame
	void Update () {
	


	}
	void OnClick(){

		youhuiq.SetActive (true);


		xuanzexianshi.text="代金券";

		tg_jz_shangjia sjshuju  = GameObject.Find ("UI Root_tuangou_sj/sjtg_jz").GetComponent<tg_jz_shangjia> ();
		sjshuju.keyword = "全部";

		all.zhege = false;
		ms.zhege= false;
		jd.zhege= false;
		dy.zhege= false;
		xx.zhege= false;
		lr.zhege= false;
		KTV.zhege= false;

		GameObject.Find ("sjtg_jz").SendMessage ("jiazaidipu");

		shangjia.SetActive (false);
	}
}
