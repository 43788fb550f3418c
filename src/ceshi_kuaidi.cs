/*
 * Test component whose click posts one delete request for expressid 4 and logs the reply, while
 * jiazai and chakan build add and list requests the same way. Each coroutine takes the endpoint
 * and Key from a new dizhi, posts a WWWForm whose Type field names the action, waits for the
 * response and logs its text.
 */
using UnityEngine;
using System.Collections;

public class ceshi_kuaidi : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		StartCoroutine(shanchu());
	}

	IEnumerator jiazai()
	{
		dizhi url = new dizhi();
		WWWForm form = new WWWForm();

		form.AddField("Type", "addexpress");
		form.AddField("Key", url.key_jiekou);
		form.AddField("Province","河南省");
		form.AddField("City","许昌市");
		form.AddField("County","魏都区");
		form.AddField("Uid","admin");
		form.AddField("Fname","王小明");
		form.AddField("Faddress","示例市示例路");
		form.AddField("FPhone","13800000001");
		form.AddField("Sname","小阿斯顿发");
		form.AddField("Saddress","就去接");
		form.AddField("Sphone","13800000002");
		form.AddField("Zl","10");
		form.AddField("Jg","100");
		form.AddField("Fkfs","到付");
		
		WWW wq = new WWW(url.jiekou, form);
		// Yielding the WWW suspends the coroutine until the request finishes, so wq.text is
		// complete when it is logged.
		yield return wq;
		Debug.Log(wq.text);
	}


	IEnumerator chakan()
	{
		dizhi url = new dizhi();
		WWWForm form = new WWWForm();
		
		form.AddField("Type", "expresslist");
		form.AddField("Key", url.key_jiekou);
		form.AddField("Uid","admin");
		form.AddField("Static","0");//快递状态
		form.AddField("Field","时间");//排序的字段
		form.AddField("OrderType","Desc");//排序方式
		// Page 1 with PageSize 10 asks for the first ten entries, sorted descending by the Field
		// value.
		form.AddField("Page","1");//页码
		form.AddField("PageSize","10");//条数
		
		WWW wq = new WWW(url.jiekou, form);
		yield return wq;
		Debug.Log(wq.text);
	}


	IEnumerator shanchu()
	{
		dizhi url = new dizhi();
		WWWForm form = new WWWForm();
		
		form.AddField("Type", "delexpress");
		form.AddField("Key", url.key_jiekou);
		form.AddField("expressid","4");
		
		
		WWW wq = new WWW(url.jiekou, form);
		yield return wq;
		Debug.Log(wq.text);
	}

}
