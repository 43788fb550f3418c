/*
 * Fills the city picker for the province in sheng. jiajia_shi stops any running load and starts a
 * new one. The new load first removes earlier "item" children of "UI Root_shi". It then posts a
 * getCity request and builds one button per comma-separated name in the reply's "data" field. Each
 * button's dianji_shi_xianqu receives both the city and the province, so a click can carry the
 * pair onward.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jiazai_shi : MonoBehaviour {
	
	public string sheng; //定义省参数用于存储，然后传递参数 
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void jiajia_shi(){
		// Stopping the earlier load means a repeated message does not add a second set of buttons.
		StopAllCoroutines();
		StartCoroutine (jiza_shiqu ());
	}
	
	IEnumerator jiza_shiqu(){
		GameObject sp_list  = GameObject.Find("UI Root_shi"); 
		if ( sp_list.transform.childCount >0)
		{
			for(int i=0;i<sp_list.transform.childCount;i++)
			{   
				//先删除
				GameObject go = sp_list.transform.GetChild(i).gameObject;
				// Destroy takes effect at the end of the frame, so the child count and indices
				// stay stable while this loop runs.
				if(go.name.Contains("item"))
				{
					Destroy(go);
				}
			}
		}
		dizhi zhushi = new dizhi ();
		WWWForm form = new WWWForm();
		//获取城市
		form.AddField ("Type", "getCity");
		form.AddField ("Key", zhushi.key_jiekou);
		form.AddField ("Province",sheng);
		WWW wwa = new WWW(zhushi.jiekou,form);
		yield return wwa;
		if(wwa.error == null){
			JsonData jd = JsonMapper.ToObject(wwa.text);
			string s = (string)jd["data"];
			int count = 1;
			// Splitting an empty string still yields one element, so an empty "data" value
			// produces a single blank button.
			string [] zidian = System.Text.RegularExpressions.Regex.Split(s,",",System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			for(int i = 0;i<zidian.Length;i++){
				// count starts at 1, and the buttons are laid out in three columns. For example,
				// count 4 gives column 1 and row 4/3+1=2, which is y 480-98=382 at x -250. Count 3
				// gives column 0 and row 1, which is y 480 at x 250.
				int weizhi=count % 3;
				int lie;
				if(weizhi == 0){
				   lie = count / 3 ;
				}else{
				   lie = count / 3+1;
				}
				
				int height = (( lie- 1) * (-98)) + 480;//获取y坐标值
				GameObject o = (GameObject)Instantiate(Resources.Load("ceshi/Button_shi"));
				o.name = "item" + count;
				o.transform.parent = GameObject.Find("UI Root_shi").transform;//设置物体的父节点
				// The button is looked up by its new name, so the "item"+count name must be unique
				// among active objects.
				GameObject item = GameObject.Find(o.name);
				dianji_shi_xianqu jiekouqu = GameObject.Find(o.name+"/Button").GetComponent<dianji_shi_xianqu>();//获取脚本上的属性，为了传递数据到点击函数中

				jiekouqu.shi = zidian[i];//为了需要完成的传值，传回菜单名称
				jiekouqu.sheng = sheng;//传递省份名称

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
