/*
 * On click, opens the full review list unless tishi shows a 暂无 prompt. It passes the product
 * page's goodid to jiazai_pingjia, sends jzpl, then hides the product detail.
 */
using UnityEngine;
using LitJson;
using System;
using System.Linq;
using UnityEngine.UI;

public class scgood_pingjia : MonoBehaviour
{
	public GameObject gooddetail;
	public GameObject pinglun;
	public UILabel tishi;
	
	void OnClick (){
		if (tishi.text.Contains("暂无")) {}
		else 
		{
			pinglun.SetActive(true);
			
			gwcxianshi dd = GameObject.Find("goodsdetail_show").GetComponent<gwcxianshi>();
			
			jiazai_pingjia lc = GameObject.Find("jz_pllist").GetComponent<jiazai_pingjia>();
			lc.id = dd.goodid;
			GameObject.Find("jz_pllist").SendMessage("jzpl");

			gooddetail.SetActive(false);	
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
