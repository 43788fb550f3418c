/*
 * Holds one entry's server fields, which waimai_tuijianjiazai writes. On click, a non-blank
 * shangjiaID is copied with qisongjia and sj_tel onto the wm_dp_sp on UI
 * Root_wm_splb/Button_dianpu_sp, which is then sent jiazaimore, and chengognyemian is hidden.
 * jiazaitupian downloads the tu_name image into the child UITexture.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class dakai_tuijianshangjia : MonoBehaviour {
	
	public UITexture aaa;
	
	public string tu_name;
	
	public string shangjiaID;
			public  string qisongjia;
			public string sj_tel;
	
	public GameObject chengognyemian;
	
	public GameObject sp_list;
	public string quantianyingye;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnClick(){
		// A blank or all-space ID ignores the click.
		if(shangjiaID.Trim()==string.Empty){
			
		}
		else{
		sp_list.SetActive(true);

			wm_dp_sp gg=GameObject.Find("UI Root_wm_splb/Button_dianpu_sp").GetComponent<wm_dp_sp>();
			gg.sj_name=shangjiaID;
		gg.qisongjia=qisongjia;
		gg.sj_tel=sj_tel;
			GameObject.Find("UI Root_wm_splb/Button_dianpu_sp").SendMessage("jiazaimore");
		chengognyemian.SetActive(false);
		}
	}	
	IEnumerator jiazaitupian(){
		
		UITexture aaa=gameObject.GetComponentInChildren<UITexture>();
		aaa.mainTexture=null;
		dizhi url=new dizhi();
		WWW wq=new WWW(url.tu_jiekou+tu_name);
		yield return wq;
		if(wq.error==null){
			
			aaa.mainTexture=wq.texture;
			
	          }
		else{
			
			Debug.Log("cuowu");
		}
			
	}
}
