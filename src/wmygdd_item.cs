/*
 * Clicking an order row hands its ordernumb to the wmygdd_xiangqing on to_xiangqing as ddhao, then
 * triggers its tiaozhuan.
 */
using UnityEngine;

public class wmygdd_item : MonoBehaviour
{
	public string ordernumb;
   void OnClick()
   {
	 //填充内容
	 wmygdd_xiangqing twoXi=GameObject.Find("to_xiangqing").GetComponent<wmygdd_xiangqing>();
	 twoXi.ddhao=ordernumb;
	 GameObject.Find("to_xiangqing").SendMessage("tiaozhuan");
   }
}
