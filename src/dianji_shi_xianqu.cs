using UnityEngine;

/// <summary>
/// Passes the province and city to the county step.
/// </summary>
public class dianji_shi_xianqu : MonoBehaviour {
	public string shi;//传递市参数

	public string sheng;//获取省参数
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		shi_xian jiekou = GameObject.Find ("dao_xianqu").GetComponent<shi_xian> ();
		// Both values must be set before the message is sent, because "dao_xianqu" reads them.
		jiekou.sheng = sheng;
		jiekou.shi = shi;
		GameObject.Find ("dao_xianqu").SendMessage("dao_xianqu");
	}

}
