/*
 * Relays a chosen province and city to the county step. dao_xianqu shows xianqu_xuan and copies
 * sheng and shi into the county loader. It forwards pandzf to the county return button and to
 * dizuxunze_wancheng, which later decides where the finished address goes. It then starts the
 * county load and hides the city panel.
 */
using UnityEngine;
//用到省市数传递三项属性
public class shi_xian : MonoBehaviour {

	public GameObject shi_xuan;
	public GameObject xianqu_xuan;

	public string sheng;
	public string shi;

	public string pandzf;//判断类型 快递还是访客
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void dao_xianqu(){
		xianqu_xuan.SetActive(true);
		jiazai_xianqu jiekou = GameObject.Find ("jiazai_xian").GetComponent<jiazai_xianqu>();
		jiekou.sheng = sheng ;//完成省参数的传递
		jiekou.shi = shi;	//完成市参数的传递

		fanhui_xuanze jiekou_fanhui = GameObject.Find ("xian_return").GetComponent<fanhui_xuanze> ();
		jiekou_fanhui.panduanzifu = pandzf; //向回跳转 然后需要进行判断 快递还是访客页面

		dizuxunze_wancheng jiekou_wancheng = GameObject.Find ("dao_xuanzeqian").GetComponent<dizuxunze_wancheng> ();
		jiekou_wancheng.panding_tiaozhuanye = pandzf;//向最终结果页面传递参数，以便最终传回主页面进行截取

		// This message goes out only after every field is set, so the request uses the current
		// city.
		GameObject.Find ("jiazai_xian").SendMessage ("jiza_shiqu");
		shi_xuan.SetActive(false);
	}
}
