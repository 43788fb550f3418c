/*
 * Moves from the order list to the order detail page, handing dingdanhao to jzdd_mx as its order
 * number before sending it jz.
 */
using UnityEngine;

public class dao_xxxiangqing : MonoBehaviour {
	public GameObject dingdye;
	public GameObject ddmingxiye;
	public string dingdanhao;
	public string diangdanid;
	void tiaozhuan()
	{	
		ddmingxiye.SetActive(true);
		jzdd_mx aaaaa=GameObject.Find("jzddmx").GetComponent<jzdd_mx>();
		aaaaa.diangdahao=dingdanhao;
		GameObject.Find("jzddmx").SendMessage("jz");
		dingdye.SetActive(false);	
	}
	void Update () {
	
	}
}
