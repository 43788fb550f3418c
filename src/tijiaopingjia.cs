/*
 * Submits a rating. fenshu, set by dafen, must be 1 to 5, or a prompt is shown and nothing is
 * sent. Otherwise the score, the trimmed comment text, PingLunID and the username from the
 * Person_Msg on panduandenglu go out as an AddDiscuss request. A reply containing "200" shows a
 * message, waits 1.2 seconds, then shows yigou_list and hides the rating page.
 */
using UnityEngine;
using System.Collections;
using System;

public class tijiaopingjia : MonoBehaviour {
 public BoxCollider ziji_tijiao;
 public UILabel tishi_xiaoxi;
 public UILabel[] a5s;
 public GameObject tijiao_pingjiaye;
 public GameObject yigou_list;
 public int fenshu;
 public string PingLunID;
 public UIInput shuru;
 IEnumerator OnClick()
 {
 // The collider is off while a request is pending, so repeated clicks cannot send duplicates.
 // Every branch below turns it back on.
 ziji_tijiao.enabled=false;
  if(fenshu>0 && fenshu<=5)
  {
  dizhi url =new dizhi();  
    WWWForm form=new WWWForm();
    form.AddField("Key",url.key_jiekou); 
    form.AddField("Type","AddDiscuss");
    form.AddField("MesId",PingLunID);
    form.AddField("Uid",GameObject.Find("panduandenglu").GetComponent<Person_Msg>().username);
    form.AddField("Grade",fenshu);	
    form.AddField("Content",shuru.value.Trim());
    WWW w1=new WWW(url.jiekou,form);
     yield return w1;
    if(w1.error==null){
        if(w1.text.Contains("200")){
		tishi_xiaoxi.gameObject.SetActive(true);
		tishi_xiaoxi.text="成功";
		yield return new WaitForSeconds(1.2f);
		ziji_tijiao.enabled=true;
		yigou_list.SetActive(true);
		tijiao_pingjiaye.SetActive(false);
		}
		else
		{
		tishi_xiaoxi.gameObject.SetActive(true);
		tishi_xiaoxi.text="失败";
		ziji_tijiao.enabled=true;
		Debug.Log("网络错误！");
		} 
	}
	else
	{
	tishi_xiaoxi.gameObject.SetActive(true);
	tishi_xiaoxi.text="请检查网络";
	ziji_tijiao.enabled=true;
	Debug.Log("网络错误！");
	}
  
  
  }
  else
  {
  tishi_xiaoxi.gameObject.SetActive(true);
  tishi_xiaoxi.text="您还没有打分";
  ziji_tijiao.enabled=true;
 Debug.Log("不能为空！");
  }
 
 }
 /// <summary>
 /// Turns every label in a5s grey; their star glyphs are left unchanged.
 /// </summary>
 void chushihua()
 {
      foreach(var aaa in a5s)
	  {
	   aaa.color=Color.grey;
	  }
  }
}
