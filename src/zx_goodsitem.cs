/*
 * Goods row click: when jiaza_yggoods.leixing is "1" nothing happens; otherwise the goods name and
 * id go to dao_pinglun, which is sent daopinglun.
 */
using UnityEngine;

public class zx_goodsitem : MonoBehaviour {
	public string goodId;
	public string good_name;
	
	void OnClick () 
	{
		jiaza_yggoods jz=GameObject.Find("jz_googlist").GetComponent<jiaza_yggoods>();
		if(jz.leixing=="1")
		{}
		else
		{
		dao_pinglun qpl=GameObject.Find("qupinglun").GetComponent<dao_pinglun>();
										qpl.goodname=good_name;
										qpl.goodid =goodId;
										//广播 道评论页面
									    GameObject.Find("qupinglun").SendMessage("daopinglun");
		}
	}
}
