/*
 * When sent xsxq_gg, copies the stored biaoti, shijian and neirong strings into the title, time
 * and content labels.
 */
using UnityEngine;

public class xs_ggxq : MonoBehaviour {
	public UILabel title;
	public UILabel time;
	public UILabel content;
	public string biaoti;
	public string shijian;
	public string neirong;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	void xsxq_gg(){
		title.text=string.Empty;
		time.text=string.Empty;
		content.text=string.Empty;
		title.text=biaoti;
		time.text=shijian;
		content.text=neirong;
	}
}
