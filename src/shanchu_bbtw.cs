/*
 * Deletes the question whose id jiazai_xiangqing holds. A click only shows the tishi_shanchu
 * prompt, and shanchu runs when shanchu_tiwen sends it after confirmation, posting helpDel. A
 * reply containing "200" shows a message, waits 1.3 seconds, reopens tiwen_list, asks jz_wodetiwen
 * to reload it and hides xiangqing. Any other outcome shows the failure text.
 */
using UnityEngine;
using System.Collections;

public class shanchu_bbtw : MonoBehaviour {

	public GameObject tishi_shanchu;

	string id;
	public GameObject tishi;
	public UILabel tishineirong;
	public GameObject xiangqing;
	public GameObject tiwen_list;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		tishi_shanchu.SetActive(true);

	}
	IEnumerator shanchu()
	{
		jiazai_xiangqing xiangqing_id = GameObject.Find("jiazai_xiangqing").GetComponent<jiazai_xiangqing>() ;
		dizhi url = new dizhi();
		WWWForm form = new WWWForm();
		form.AddField("Type","helpDel");
		form.AddField("Key",url.key_jiekou);
		form.AddField("ID",xiangqing_id.id);
		form.AddField("pow",0);
		
		WWW w1 = new WWW(url.jiekou,form);
		yield return w1;
		Debug.Log (w1.text);
		if(w1.error==null)
		{
			if(w1.text.Contains("200"))
			{
				tishi.SetActive(true);
				tishineirong.text="删除成功";
				yield return new WaitForSeconds(1.3f);
				tiwen_list.SetActive(true);
				GameObject.Find("jz_wodetiwen").SendMessage("jz_wodetw");
				xiangqing.SetActive(false);
			}
			else
			{
				tishi.SetActive(true);
				tishineirong.text="删除失败";
			}
			
		}
		else
		{
			tishi.SetActive(true);
			tishineirong.text="删除失败";
		}
	}



}
