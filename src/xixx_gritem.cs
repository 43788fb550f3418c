/*
 * Order row that, when clicked, hands its order number and id to dao_xxxiangqing and triggers
 * tiaozhuan to open the detail page.
 */
using UnityEngine;

public class xixx_gritem : MonoBehaviour {
	public string ddh;
	public string diangdanId;
	
	void OnClick () 
	{
		dao_xxxiangqing abc=GameObject.Find("dao_xiangqing").GetComponent<dao_xxxiangqing>();
		abc.dingdanhao=ddh;
		abc.diangdanid=diangdanId;
		GameObject.Find("dao_xiangqing").SendMessage("tiaozhuan");
	}
	void Update () {
	
	}
}
