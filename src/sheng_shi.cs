/*
 * Relays a chosen province to the city step. daoshi shows shi_xuan and hands sheng to the city
 * loader on "jiazai_shi". It passes the page type in panduan_tiaozhuan to the city-screen return
 * button and to shi_xian, then hides the province panel.
 */
using UnityEngine;
//用到省市数传递三项属性
public class sheng_shi : MonoBehaviour {
	public string sheng; //定义省参数用于存储，然后传递参数 

	public GameObject sheng_xuan;//选择省份大按钮对象
	public GameObject shi_xuan;//选择城市对象用于添加激活

	public string panduan_tiaozhuan; //获取快递还是访客页面
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void daoshi(){
		// shi_xuan is shown before the Find calls, since GameObject.Find only reaches active
		// objects.
		shi_xuan.SetActive(true);
		jiazai_shi jiekou = GameObject.Find ("jiazai_shi").GetComponent<jiazai_shi>();
		jiekou.sheng = sheng ;//完成省参数的传递

		fanhui_xuanze jiekou_fanhui = GameObject.Find ("shi_return").GetComponent<fanhui_xuanze> ();//传市回到省

		jiekou_fanhui.panduanzifu = panduan_tiaozhuan;

		shi_xian jiekou_xian = GameObject.Find ("dao_xianqu").GetComponent<shi_xian> ();//传递给区县
		jiekou_xian.pandzf = panduan_tiaozhuan;

		// The fields are filled before this message, so the city load uses the new province.
		GameObject.Find ("jiazai_shi").SendMessage ("jiajia_shi");
		sheng_xuan.SetActive(false);
	}
}
