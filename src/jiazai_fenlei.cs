/*
 * On click, reloads the shop's top-level category column. It clears UIGrid_zl, posts a GoodsType
 * request, and builds one sc_zl button for each MerList entry, storing its type id in
 * shangcheng_fenlei. The first button is clicked at once, which makes jz_spxxfl load that
 * category's subcategories. jiazai is shown while the request runs, and tishi replaces the list
 * when it is empty or the request fails.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using System.Linq;
using UnityEngine.UI;

public class jiazai_fenlei : MonoBehaviour
{
	public UIGrid grid;
	
	public UILabel tishi;
	public GameObject gg;
	public GameObject jiazai;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void OnClick(){
		StartCoroutine(jzfenl());
	}
	
	IEnumerator jzfenl(){
		jiazai.SetActive(true);
		tishi.gameObject.SetActive(false);
		gg.SetActive(true);
		GameObject xxxx_ffll = GameObject.Find("UIGrid_zl");
		if (xxxx_ffll.transform.childCount > 0) {
			// Destroy is deferred to frame end, so childCount does not shrink during the loop and
			// every old button is removed.
			for (int i=0; i<xxxx_ffll.transform.childCount; i++) {
				GameObject go=xxxx_ffll.transform.GetChild(i).gameObject;
				Destroy(go); 
				
			}
		}
		GameObject sp_list = GameObject.Find("UIGrid_zl");
		if (sp_list.transform.childCount > 0) {
			for (int i=0; i<sp_list.transform.childCount; i++) {
				GameObject go=sp_list.transform.GetChild(i).gameObject;
				Destroy(go); 
				
			}
		}
			dizhi url=new dizhi();
			WWWForm form = new WWWForm();
			
			form.AddField("Key",url.key_jiekou);
			form.AddField("Type","GoodsType");
			WWW wq=new WWW(url.jiekou,form);
			yield return wq;
		jiazai.SetActive(false);
			if(wq.error==null)
			{			
				Debug.Log(wq.text);			
				// Success means no request error and "200" anywhere in the raw text; a reply
				// without it shows 网络错误 like a failed request.
				if(wq.text.Contains("200") ){
					JsonData jd=JsonMapper.ToObject(wq.text);
					JsonData jdItems=jd["MerList"];
					int count=1;
					
		
					if(jdItems.Count==0)
					{
						gg.SetActive(false);
						tishi.gameObject.SetActive(true);
						tishi.text="暂无信息";
					}
					else
					{	
						for(int i=0;i<jdItems.Count;i++)
						{
							
							GameObject o=(GameObject)Instantiate(Resources.Load("shangcheng/sc_zl"));
							// Names run item1, item2, … with count, and the lookups below find the
							// button and its Label child by that name.
							o.name="item"+count;
							o.transform.parent=GameObject.Find("UIGrid_zl").transform;						
							GameObject item=GameObject.Find(o.name);
							UILabel xianshi=GameObject.Find(o.name+"/Label").GetComponent<UILabel>();
							xianshi.text=(string)jdItems[i]["类型名称"];
							
							shangcheng_fenlei xinxiid = GameObject.Find(o.name).GetComponent<shangcheng_fenlei>();
							// The type id is parsed from its string form, so a non-numeric value
							// throws and stops the coroutine partway through the list.
							xinxiid.zl_id=int.Parse(jdItems[i]["类型ID"].ToString());
							// Only item1 is clicked, so the first category is highlighted and its
							// subcategories load without user input.
							if(o.name=="item1"){			
							GameObject.Find(o.name).SendMessage("OnClick");
								}
							// Each item is parked off-screen at unit scale; repositionNow makes
							// UIGrid lay out all children on its next update.
							item.transform.localPosition =new Vector3(1000,10000,0);
							item.transform.localScale=new Vector3(1,1,1);
							count++;
							grid.repositionNow=true;
							
							
						}
						
					}
				
				}
				else {
					gg.SetActive(false);
					tishi.gameObject.SetActive(true);
					tishi.text="网络错误";
				}
			}
			else
			{
				gg.SetActive(false);
				tishi.gameObject.SetActive(true);
				tishi.text="网络错误";
			}
	}

	
	
void Update ()
	{
	
	}
}
