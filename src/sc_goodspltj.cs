/*
 * Posts a product comment with a 1 to 5 score and shows the outcome in tishi. On success it waits,
 * then returns to fanhuiye. fenshu is set by the scsp_df star buttons and reset to 0 by
 * scpj_listyt.
 */
using UnityEngine;
using System.Collections;

public class sc_goodspltj : MonoBehaviour {
	public string id;
	public int fenshu;
	public UIInput neirong;
	public UILabel tishi;
	public GameObject ply;
	public GameObject fanhuiye;
	// Use this for initialization
	void Start () 
	{
	
	}
	/// <summary>
	/// Runs as a coroutine when NGUI sends OnClick.
	/// </summary>
	IEnumerator OnClick()
	{
		// A score of 0 means no star was chosen, so nothing is posted and a rating prompt is
		// shown.
		if(fenshu>=1)
		{
			Person_Msg aa= GameObject.Find ("panduandenglu").GetComponent<Person_Msg>();
			dizhi url=new dizhi();
			WWWForm form = new WWWForm ();  
			form.AddField ("Key",url.key_jiekou);  
			form.AddField ("Type","addgoodscomment");  
			form.AddField ("Uid",aa.username);  
			form.AddField ("Pid",id);  
			// The comment text is trimmed of surrounding whitespace before sending.
			form.AddField ("countent",neirong.value.Trim());  
			form.AddField ("fs",fenshu);   
			WWW wq=new WWW(url.jiekou,form);  
			yield return wq;  
			if(wq.error==null)
			{
				Debug.Log(wq.text);
				// Success is judged only by "200" appearing anywhere in the reply text.
				if(wq.text.Contains("200"))
				{
					tishi.gameObject.SetActive(true);
					tishi.text="操作成功";
					// The success message stays up for 1.2 s before the page switch.
					yield return new WaitForSeconds(1.2f);
					fanhuiye.SetActive(true);
					ply.SetActive(false);
				}
				else
				{
					tishi.gameObject.SetActive(true);
					tishi.text="网络错误";
				}
			}
			else
			{
				tishi.gameObject.SetActive(true);
				tishi.text="网络错误";
			}
		}
		else
		{
			tishi.gameObject.SetActive(true);
			tishi.text="请您给商品打分";
		}
	}
}
