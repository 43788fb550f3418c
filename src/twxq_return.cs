/*
 * Leaves the question detail page and resets the xilaliebiao scroll offset. It returns to
 * wdtw_list when panding is "UI Root_bbzx" and to wdhd_list otherwise. A click does this at once,
 * and Escape does it after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class twxq_return : MonoBehaviour {
	public string panding;
	public GameObject tiwenxiangqing;
	public GameObject wdtw_list;
	public GameObject wdhd_list;
	public UIPanel xilaliebiao;
	void Update () {
		// GetKey is true on every frame the key is held, so each such frame starts another tuichu,
		// and they all apply the same switch.
		if(Input.GetKey(KeyCode.Escape))
		{
			StartCoroutine(tuichu());
		}
	}
	void OnClick()
	{
		if(panding.Trim()=="UI Root_bbzx")
		{
			wdtw_list.SetActive(true);
			xilaliebiao.clipOffset = new Vector2(0,0);
			xilaliebiao.gameObject.transform.localPosition = new Vector3(0,0,0);
			tiwenxiangqing.SetActive(false);
		}
		else
		{
			wdhd_list.SetActive(true);
			xilaliebiao.clipOffset = new Vector2(0,0);
			xilaliebiao.gameObject.transform.localPosition = new Vector3(0,0,0);
			tiwenxiangqing.SetActive(false);
		}
	}
	IEnumerator tuichu()
	{
		yield return new WaitForSeconds(0.2f);
		if(panding.Trim()=="UI Root_bbzx")
		{
			wdtw_list.SetActive(true);
			xilaliebiao.clipOffset = new Vector2(0,0);
			xilaliebiao.gameObject.transform.localPosition = new Vector3(0,0,0);
			tiwenxiangqing.SetActive(false);
		}
		else
		{
			wdhd_list.SetActive(true);
			xilaliebiao.clipOffset = new Vector2(0,0);
			xilaliebiao.gameObject.transform.localPosition = new Vector3(0,0,0);
			tiwenxiangqing.SetActive(false);
		}
	}
}
