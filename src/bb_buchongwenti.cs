/*
 * Posts a follow-up answer to the question currently held by jiazai_xiangqing, but only when
 * Person_Msg reports a login. The request uses Type addAns with that question's id, the user name,
 * the input text and an address built from diqu_xinxi. A reply containing "200" clears the input
 * and makes jiazai_xiangqing reload its answer list.
 */
using UnityEngine;
using System.Collections;

public class bb_buchongwenti : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	string username;
	string id;
	string address;
	string content;
	public UIInput neirong;
	public UILabel aasfasfasf;
	
	IEnumerator OnClick()
	{
		Person_Msg gerenxinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		if(gerenxinxi.shifoudenglu)
		{
			username = gerenxinxi.username;
			
			jiazai_xiangqing wentixiangqing = GameObject.Find("jiazai_xiangqing").GetComponent<jiazai_xiangqing>();
			id = wentixiangqing.id;
			
			diqu_xinxi diquxinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
			// The three parts are joined with commas: sheng A, shi B and xian C give "A,B,C".
			address = diquxinxi.sheng+","+diquxinxi.shi+","+diquxinxi.xian;
			content = neirong.value;
			
			// Every ASCII double quote in the text becomes “ before the text is sent.
			content = content.Replace('"','“');
			
			dizhi url = new dizhi();
			WWWForm form = new WWWForm();
			
			
			form.AddField("Key",url.key_jiekou);
			
			form.AddField("Type","addAns");
			form.AddField("Tid",id);
			form.AddField("Uid",username);
			form.AddField("content",content);
			form.AddField("address",address);
			WWW wq = new WWW(url.jiekou,form);
			
			yield return wq;
			Debug.Log(wq.text);
			if(wq.error == null)
			{
				Debug.Log(wq.text);
				if(wq.text.Contains("200"))
				{
					neirong.value = string.Empty;
					aasfasfasf.text=" 补充问题";
					Debug.Log("chenggong");
					GameObject.Find("jiazai_xiangqing").SendMessage("jiazaixiangqing");
					
				}
				else
				{
					Debug.Log("youcuo");
				}
			}
			else
			{
				Debug.Log("wangluocuowu");
			}
		}
		else
		{
			
			Debug.Log("haimeiyoudenglu");
		}
		
		
	}
}
