using UnityEngine;

/// <summary>
/// Passes this item's province to the city step.
/// </summary>
public class dianji_sheng_shi : MonoBehaviour {
	public string sheng;//传递省份参数

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		sheng_shi jiekou = GameObject.Find ("dao_xuanshi").GetComponent<sheng_shi> ();
		// The province must be set before "daoshi" runs, because "daoshi" reads it.
		jiekou.sheng = sheng;
		GameObject.Find ("dao_xuanshi").SendMessage("daoshi");
	}
}
