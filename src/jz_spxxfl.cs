/*
 * Loads the subcategories of category dfl_id as three-column sp_xxfl buttons under sc_zl.
 * shangcheng_fenlei sets dfl_id and sends jzxx_id, which clears the old buttons, posts
 * GoodsTypeList, and gives each button's click_xxfl its type id, subcategory id and name. The
 * first subcategory name also goes to scxc_singlegood on xiaogg, which loads one product image for
 * it. After the list is built, xianshi1 is hidden for 0.1 s and then shown again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using System.Linq;
using UnityEngine.UI;
public class jz_spxxfl : MonoBehaviour {
	public int dfl_id;
	public UILabel tishi;
	public GameObject gg;
	public GameObject xianshi1;
	public GameObject jiazai;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator xs(){
			xianshi1.SetActive(false);
			yield return new WaitForSeconds(0.1f);
			xianshi1.SetActive(true);
		}
	IEnumerator jzxx_id(){
		jiazai.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		tishi.gameObject.SetActive(false);
		gg.SetActive(true);
		GameObject sp_list = GameObject.Find("sc_zl");
		// Destroy is deferred to frame end, so the loop sees a fixed childCount and removes every
		// old button.
		if (sp_list.transform.childCount > 0) {
			for (int i=0; i<sp_list.transform.childCount; i++) {
				GameObject go=sp_list.transform.GetChild(i).gameObject;
				Destroy(go); 
				
			}
		}
			dizhi url=new dizhi();
			WWWForm form = new WWWForm();
			
			form.AddField("Key",url.key_jiekou);
			form.AddField("Type","GoodsTypeList");
			form.AddField("Lid",dfl_id);
			WWW wq=new WWW(url.jiekou,form);
			yield return wq;
		jiazai.SetActive(false);
			if(wq.error==null)
			{			
				Debug.Log(wq.text);			
				// Only a reply containing "200" is parsed; otherwise the network error prompt
				// shows.
				if(wq.text.Contains("200") ){
					JsonData jd=JsonMapper.ToObject(wq.text);
					JsonData jdItems=jd["MerList"];

					int count=1;
					for(int i=0;i<jdItems.Count;i++)
					{
						
						// count is 1-based; weizhi is its column (1 left, 2 middle, 0 right) and
						// lie its row. Count 5 gives weizhi 2 and lie 2; count 6 gives weizhi 0
						// and lie 6/3 = 2, so the third item stays on row 2.
						int weizhi=count%3;
						int lie=count/3+1;
						if(weizhi==0)
						{
							lie=count/3;
						}
						else{
							lie=count/3+1;
						}
						// Rows are 80 units apart going down: row 1 at 0, row 2 at -80, row 3 at
						// -160.
						int height=-(lie-1)*80;
						GameObject o=(GameObject)Instantiate(Resources.Load("shangcheng/sp_xxfl"));
						o.name="xxfl"+count;
						o.transform.parent=GameObject.Find("sc_zl").transform;	
						
						GameObject item=GameObject.Find(o.name);
						UILabel xianshi=GameObject.Find(o.name+"/Label").GetComponent<UILabel>();
						xianshi.text=(string)jdItems[i]["分类名称"];
						click_xxfl msg=GameObject.Find(o.name).GetComponent<click_xxfl>();
						// Ids are parsed from their string form; a non-numeric value throws and
						// stops the coroutine.
						msg.dflid=int.Parse(jdItems[i]["类型ID"].ToString());
						msg.xxfl_id=int.Parse(jdItems[i]["分类ID"].ToString());
						msg.flname =(string)jdItems[i]["分类名称"];
						// Columns sit at x -195, -10 and 175; weizhi 0 falls through to the right
						// column.
						if(weizhi==1){
							item.transform.localPosition =new Vector3(-195,height,0);
							item.transform.localScale=new Vector3(1,1,1);
						}else if(weizhi==2){
							item.transform.localPosition =new Vector3(-10,height,0);
							item.transform.localScale=new Vector3(1,1,1);
						}else{
							item.transform.localPosition =new Vector3(175,height,0);
							item.transform.localScale=new Vector3(1,1,1);
						}
						
						count++;
						
						// On the first item only, xiaogg gets this subcategory name and is told to
						// run jzt.
						if(i==0){

							scxc_singlegood xiao = GameObject.Find("xiaogg").GetComponent<scxc_singlegood>();
							xiao.flname = (string)jdItems[i]["分类名称"];
							GameObject.Find("xiaogg").SendMessage("jzt");
						}
						
						
					}
				xianshi1.SetActive(false);
				yield return new WaitForSeconds(0.1f);
				xianshi1.SetActive(true);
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
}
