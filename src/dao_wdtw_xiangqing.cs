/*
 * Opens the detail page for one question. When the jiazai_xiangqing message arrives, the stored
 * fields are copied into jiazai_xiangqing and shown in three labels found by full path. Then
 * jiazaixiangqing is sent so the answers reload, and wdtw_list is hidden. jiazaixiangqing reads id
 * and pic_name, so both must be set before the message is sent.
 */
using UnityEngine;

public class dao_wdtw_xiangqing : MonoBehaviour {

	public string id;
	public string uid;
	public string time;
	public string pic_name;
	public string content;
	public string address;
	public string cishu;
	public GameObject wdtw_list;
	public GameObject tiwenqingqing;
	
	void jiazai_xiangqing()
	{
		tiwenqingqing.SetActive(true);
		jiazai_xiangqing xiangqing =GameObject.Find("jiazai_xiangqing").GetComponent<jiazai_xiangqing>();
		xiangqing.id = id;
		xiangqing.uid = uid;
		xiangqing.time = time;
		xiangqing.pic_name = pic_name;
		xiangqing.content =content;
		xiangqing.address = address;
		
		UILabel neirong = GameObject.Find("UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/content").GetComponent<UILabel>();
		neirong.text = content;
		
		var dizhi= GameObject.Find("UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/address").GetComponent<UILabel>();
		dizhi.text = address;
		
		var tiwenren =GameObject.Find("UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/uid").GetComponent<UILabel>();
		tiwenren.text = uid;
		GameObject.Find("jiazai_xiangqing").SendMessage("jiazaixiangqing");
		wdtw_list.SetActive(false);
	}
}
