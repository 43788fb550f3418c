/*
 * Builds the province picker when clicked. It clears earlier "item" children of "UI Root_sheng"
 * and posts a getProvince request. The request URL and Key value come from a new dizhi. It then
 * creates one Button_sheng prefab per comma-separated name in the reply's "data" field. Each
 * button's dianji_sheng_shi gets its province, which the click later passes to sheng_shi on
 * "dao_xuanshi". A failed request is only logged. In that case the old items are still removed and
 * nothing new is added.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class jizai_sheng : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		// An earlier load still waiting is stopped, so two clicks add one set of items.
		StopAllCoroutines();
		StartCoroutine (jiza_sheng ());
	}

	IEnumerator jiza_sheng(){
		

		GameObject sp_list  = GameObject.Find("UI Root_sheng"); 
		if ( sp_list.transform.childCount >0)
		{
			  for(int i=0;i<sp_list.transform.childCount;i++)
			   {   
                 //先删除
                 GameObject go = sp_list.transform.GetChild(i).gameObject;
					// Only children whose name contains "item" are removed, so other objects under
					// the root are kept.
					if(go.name.Contains("item"))
					{
					Destroy(go);
					}
			   }
		}

		dizhi zhushi = new dizhi ();
		WWWForm form = new WWWForm();
		//获取省份
		form.AddField ("Type", "getProvince");
		form.AddField ("Key", zhushi.key_jiekou);
		WWW wwa = new WWW(zhushi.jiekou,form);
		yield return wwa;
		if(wwa.error == null){

			JsonData jd = JsonMapper.ToObject(wwa.text);
			string s = (string)jd["data"];
			int count = 1;
			string [] zidian = System.Text.RegularExpressions.Regex.Split(s,",",System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			for(int i = 0;i<zidian.Length;i++){
				// Rows and columns are worked out from count. For example, count 6 gives column 0,
				// which is x 250, and row 6/3=2, which is y 382. Count 7 starts row 3 at x -250
				// and y 284.
				int weizhi=count % 3;
				int lie;
				if(weizhi == 0){
					lie = count / 3 ;
				}else{
					lie = count / 3+1;
				}

				int height = (( lie- 1) * (-98)) + 480;//获取y坐标值
				GameObject o = (GameObject)Instantiate(Resources.Load("ceshi/Button_sheng"));
				// The later Find calls rely on this name. "item"+count must match the new object
				// for its label and button to be set.
				o.name = "item" + count;
				o.transform.parent = GameObject.Find("UI Root_sheng").transform;//设置物体的父节点
				GameObject item = GameObject.Find(o.name);
				dianji_sheng_shi jiekouqu = GameObject.Find(o.name+"/Button").GetComponent<dianji_sheng_shi>();//获取脚本上的属性，为了传递数据到点击函数中

					jiekouqu.sheng = zidian[i];//为了需要完成的传值，传回菜单名称

				UILabel sheng_mingzi = GameObject.Find(o.name).GetComponent<UILabel>();

				sheng_mingzi.text = zidian[i];
				if(weizhi==1){
					item.transform.localPosition = new Vector3(-250,height,0);
					item.transform.localScale = new Vector3(1,1,1);
				}else if (weizhi==2){
					item.transform.localPosition = new Vector3(0,height,0);
					item.transform.localScale = new Vector3(1,1,1);
				}else{
					item.transform.localPosition = new Vector3(250,height,0);
					item.transform.localScale = new Vector3(1,1,1);
				}
				count++;
			}

			Debug.Log(wwa.text);//text是抓到的内容
		}else{
			Debug.Log(wwa.error );
			
		}





		
	}
}
