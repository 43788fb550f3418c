using UnityEngine;
using System.Collections;

/// <summary>
/// Goes back either to the order page ("kuaidi") or to the home page.
/// </summary>
public class fanhui_xuanze : MonoBehaviour {
	public string panduanzifu;//返回的时候需要判断是快递还是访客

	public GameObject xuane; //当前选择按钮对象

		public GameObject jidan_ye; //及单页面对象
	
	public GameObject zhuye;//主页面对象
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held; each frame restarts the wait, so the page
		// switches once, after the key is let go.
		if (Input.GetKey(KeyCode.Escape)) { //安卓手机上的返回按钮
			StopAllCoroutines();
			StartCoroutine(fanhui ());
		}
	}
	/// <summary>
	/// The "kuaidi" value is set by sheng_shi or shi_xian before this page is shown.
	/// </summary>
	void OnClick(){
		if(panduanzifu =="kuaidi"){
			jidan_ye.SetActive(true);
			xuane.SetActive(false);
		}else{
			zhuye.SetActive(true);

			GameObject fanhui = GameObject.Find ("sangegg");
			if(fanhui !=null){
				dao_guanggao guanggaojiekou = GameObject.Find ("sangegg").GetComponent<dao_guanggao>();
				guanggaojiekou.panduanwancheng = true; 
			}
			xuane.SetActive(false);
			
			
		}
	}

	IEnumerator fanhui(){
		// Waits briefly before switching pages after the back key.
		yield return new WaitForSeconds(0.2f);
		if(panduanzifu =="kuaidi"){
			jidan_ye.SetActive(true);
			xuane.SetActive(false);
		}else{
			
			zhuye.SetActive(true);
			
			GameObject fanhui = GameObject.Find ("sangegg");
			if(fanhui !=null){
				dao_guanggao guanggaojiekou = GameObject.Find ("sangegg").GetComponent<dao_guanggao>();
				guanggaojiekou.panduanwancheng = true; 
			}
			xuane.SetActive(false);
			
			
		}
	}
}
