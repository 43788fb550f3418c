/*
 * Back navigation from the goods list. If jzsc_shopgoods marked the visit as coming from
 * favourites (fhzfc is "scye"), it reopens the favourites list and clicks sc_sc to refresh it;
 * otherwise it reopens the shop list. In both cases the goods list is hidden.
 */
using UnityEngine;
using System.Collections;

public class fanhui_sclist : MonoBehaviour {
	public GameObject shop_list;
	public GameObject goods_list;
	public GameObject shoucang_list;
	public jzsc_shopgoods fanhuipand;

	void OnClick ()
	{
		if(fanhuipand.fhzfc=="scye")
		{
			shoucang_list.SetActive(true);
			GameObject.Find("sc_sc").SendMessage("OnClick");
			goods_list.SetActive(false);
		}else
		{
			shop_list.SetActive(true);
			goods_list.SetActive(false);
		}
	}
	void Update () {
		
		// Held Escape restarts the one coroutine every frame, so a press goes back and reloads once.
		if(Input.GetKey(KeyCode.Escape))
		{
			StopAllCoroutines();
			StartCoroutine(fanhui());
		}

	}
		IEnumerator fanhui()
	{
		yield return new WaitForSeconds(0.2f);		
		if(fanhuipand.fhzfc=="scye")
		{
			shoucang_list.SetActive(true);
			GameObject.Find("sc_sc").SendMessage("OnClick");
			goods_list.SetActive(false);
		}else
		{
			shop_list.SetActive(true);
			goods_list.SetActive(false);
		}
	}
}
