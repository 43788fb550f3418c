/*
 * Handles a click that opens the price-check panel. It hides the list, title, hint, loading and
 * selection objects, shows chajia, and clears the zhl input.
 */
using UnityEngine;
using System.Security.Cryptography;


public class chajia_kuaidi : MonoBehaviour {
	
	public GameObject scrowView;
	public GameObject xinxi_title;
	public GameObject chajia;
	public GameObject meiyoutishi;	
	public GameObject jiazai_tishi;
	public GameObject xuznze;
	public UIInput zhl;//中量
	
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		xinxi_title.SetActive (false);
		scrowView.SetActive (false);
		meiyoutishi.SetActive(false);
		jiazai_tishi.SetActive(false);
		xuznze.SetActive(false);
		chajia.SetActive (true);
		// The previous weight entry is cleared, so the panel always opens with an empty input.
		zhl.value = string.Empty;
	}
}
