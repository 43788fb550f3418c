/*
 * Fills the county picker under "UI Root_xian" for the city in shi. jiza_shiqu is started by the
 * message that shi_xian sends, and no method here starts it. The coroutine removes old "item"
 * children and posts a getCounty request. It builds buttons only when the reply text contains
 * "200". Each button's dianji_xiqnqu_wancheng gets the county name. The sheng and shi fields are
 * read back later by dizuxunze_wancheng.wancheng.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jiazai_xianqu : MonoBehaviour {
	
	public string sheng; //定义省参数用于存储，然后传递参数 
	public string shi;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	


	
	IEnumerator jiza_shiqu(){
		GameObject sp_list  = GameObject.Find("UI Root_xian"); 
		if ( sp_list.transform.childCount >0)
		{
			for(int i=0;i<sp_list.transform.childCount;i++)
			{   
				//先删除
				GameObject go = sp_list.transform.GetChild(i).gameObject;
				if(go.name.Contains("item"))
				{
					Destroy(go);
				}
			}
		}
		dizhi zhushi = new dizhi ();
		WWWForm form = new WWWForm();
		//获取区县
		form.AddField ("Type", "getCounty");
		form.AddField ("Key", zhushi.key_jiekou);
		// Only the city is sent. sheng is kept for wancheng and is not part of the request.
		form.AddField ("City",shi);
		WWW wwa = new WWW(zhushi.jiekou,form);
		yield return wwa;
		if(wwa.error == null){
			// A reply without "200" anywhere in its text is only logged, and the old items have
			// already been removed.
			if(!wwa.text.Contains("200")){
				Debug.Log(wwa.text);
			}else{
			Debug.Log(wwa.text);
			JsonData jd = JsonMapper.ToObject(wwa.text);
			string s = (string)jd["data"];
			int count = 1;
			string [] zidian = System.Text.RegularExpressions.Regex.Split(s,",",System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			for(int i = 0;i<zidian.Length;i++){
				// The grid is the same as in the other pickers: three columns at x -250, 0 and
				// 250. Rows are 98 apart starting at y 480. For example, count 5 gives column 2
				// and row 2, which is x 0 at y 382.
				int weizhi=count % 3;
				int lie;
				if(weizhi == 0){
					lie = count / 3 ;
				}else{
					lie = count / 3+1;
				}
				
				int height = (( lie- 1) * (-98)) + 480;//获取y坐标值
				GameObject o = (GameObject)Instantiate(Resources.Load("ceshi/Button_xianqu"));
				o.name = "item" + count;
				o.transform.parent = GameObject.Find("UI Root_xian").transform;//设置物体的父节点
				GameObject item = GameObject.Find(o.name);
				// The loaded prefab must contain a child named "Button" that carries
				// dianji_xiqnqu_wancheng. Otherwise this lookup has nothing to return.
				dianji_xiqnqu_wancheng jiekouqu = GameObject.Find(o.name+"/Button").GetComponent<dianji_xiqnqu_wancheng>();//获取脚本上的属性，为了传递数据到点击函数中

				jiekouqu.xianqu = zidian[i];//传递区县名称
				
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
			}
		}else{
			Debug.Log(wwa.error );
			
		}
	}
}
