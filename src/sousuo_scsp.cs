/*
 * On click, hides jzts and the sort panel, shows the goods list, gives the trimmed search text to
 * jz_goodslist as flname, sends fljz, then hides the shop home.
 */
using UnityEngine;

public class sousuo_scsp : MonoBehaviour
{
	public UIInput shuru;
	public GameObject sc_zhuye;
	public GameObject wplist;
	public GameObject xzpx;
	
	
	
	public GameObject jzts;
	
	void OnClick ()
	{
		jzts.SetActive(false);
		xzpx.SetActive(false);
		string a=shuru.value.Trim();
		wplist.SetActive(true);
		jz_goodslist jg = GameObject.Find ("jz_goods").GetComponent<jz_goodslist> ();
		jg.flname = a;
		GameObject.Find ("jz_goods").SendMessage ("fljz");
		sc_zhuye.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
