/*
 * Submits a new question via addQus with the non-blank input, the user name, an address from
 * diqu_xinxi and a file name, attaching the PNG in bytes when sfyt is set. diji_huoquzhaopian
 * fills bytes and sets sfyt after a photo, and dianji_quxiao clears both. tjtx is shown while the
 * request runs, and on success the page switches back to bangbang_ye after 1.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class tijiao_bangbang : MonoBehaviour {

	public UIInput shuru;
	public string address;
	Texture2D tu_pic;

	public GameObject bangbang_ye;
	public GameObject tiwenye;
	public UILabel tishi_xianshi;
	public GameObject tjtx;
	
	public byte[] bytes;
	public bool sfyt;

	IEnumerator OnClick()
	{


		tjtx.SetActive(true);

		if(shuru.value.Trim()!=string.Empty)
		{
			Person_Msg user_Msg = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
			diqu_xinxi diqu = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
			address = diqu.sheng+","+diqu.shi+","+diqu.xian;
			string bangbangneirong = shuru.value;
			if(bangbangneirong.Contains("\"")){
				bangbangneirong = bangbangneirong.Replace('"','“');
			}
			// The file name is the hex code of each user name character, joined with no separator,
			// then "_", the current ticks and ".png": user name "ab" gives "6162_<ticks>.png".
			long Secondx = System.DateTime.Now.Ticks;
			string shuchu = string.Empty;						
			for(int i=0;i<user_Msg.username.Length;i++)
			{					
				shuchu+= ((int)user_Msg.username[i]).ToString("x");
			}	
			string Picname=shuchu+"_"+Secondx+".png";
			
			
			dizhi url = new dizhi();
			WWWForm form = new WWWForm();
			
			
			form.AddField("Key",url.key_jiekou);
			
			form.AddField("Type","addQus");
			form.AddField("Uid",user_Msg.username);
			form.AddField("content",bangbangneirong);
			form.AddField("address",address);
			// fileName is sent even when no picture is attached.
			form.AddField("fileName",Picname);
			if(sfyt)
			{
				form.AddBinaryData("Pic",bytes,Picname,"image/png");
			}
			else
			{
				sfyt = false;
			}
			
			
			WWW wq = new WWW(url.jiekou,form);
			
			
			yield return wq;
			tjtx.SetActive(false);
			Debug.Log(wq.text);
			
			if(wq.error == null)
			{				
				if(wq.text.Contains("200"))
				{
					sfyt = false;
					tishi_xianshi.gameObject.SetActive(true);
					tishi_xianshi.text="提交成功";					
					yield return new WaitForSeconds(1.2f);
					
					bangbang_ye.SetActive(true);
					tiwenye.SetActive(false);
					
					Debug.Log("chenggong");
				}
				else
				{
					tishi_xianshi.gameObject.SetActive(true);
					tishi_xianshi.text=wq.text+"提交失败，请重新提交";
					
					
					Debug.Log("shibai");
				}
			}
			else
			{
				tishi_xianshi.gameObject.SetActive(true);
				tishi_xianshi.text="网络错误";
				
				
				Debug.Log("shibai");
			}
			
		}
		else
		{
			tjtx.SetActive(false);
			tishi_xianshi.gameObject.SetActive(true);
			tishi_xianshi.text="提问内容不能为空";
			Debug.Log("不能为空！");
		}
			
		
	
	}
}
