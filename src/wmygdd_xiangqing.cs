/*
 * tiaozhuan opens ddxq, passes ddhao and aa's current zhuangtai to the wmjzddmx on jz_wmdmx,
 * starts its jzmx load, then hides dingdan.
 */
using UnityEngine;

public class wmygdd_xiangqing : MonoBehaviour
{
	public GameObject dingdan;
	public GameObject ddxq;
	public string ddhao;
	public wm_yigou_jz aa;
	// Use this for initialization
	void Start () {
	
	}
	void tiaozhuan()
	{
	
	ddxq.SetActive(true);
	wmjzddmx chuanzhi=GameObject.Find("jz_wmdmx").GetComponent<wmjzddmx>();
	chuanzhi.numb=ddhao;
	chuanzhi.zhuangtai=this.aa.zhuangtai;
    GameObject.Find("jz_wmdmx").SendMessage("jzmx");
	dingdan.SetActive(false);
	}
}
