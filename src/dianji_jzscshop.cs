/*
 * Search button: closes the category chooser and gives the trimmed search text to both shop
 * loaders. It resets the paging loader to page 1, with row numbering from 16, and reloads the shop
 * list.
 */
using UnityEngine;

public class dianji_jzscshop : MonoBehaviour {

public UIInput shuru;
public GameObject flxz;

	void OnClick ()
	{
	/////////关闭分类选择
		flxz.SetActive(false);
		sc_jzshop jzsc=GameObject.Find("jzsc_shops").GetComponent<sc_jzshop>();
		jzsc.flname=shuru.value.Trim();
		jzsc.tuijian="0";
		StopAllCoroutines();
		/////重置jzgd_sc参数
		jzgdsc_shops gdsc=GameObject.Find("jzgd_scshops").GetComponent<jzgdsc_shops>();
		gdsc.Page=1;
		gdsc.count=16;
		gdsc.flname=shuru.value.Trim();
		
		GameObject.Find("jzsc_shops").SendMessage("jiazai_shops");
	
	}
	void Update () {
	
	}
}
