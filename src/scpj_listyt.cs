/*
 * Closes the rating page and returns to grzx, clearing the five star labels and the score text and
 * setting the sc_goodspltj score back to 0. OnClick also greys the stars. tuichu does the same
 * after 0.2 s but leaves the colours as they are.
 */
using UnityEngine;
using System.Collections;

public class scpj_listyt : MonoBehaviour {
	public GameObject pingjia,grzx;
	public UILabel a1,a2,a3,a4,a5,fenshu;
	void Update () {
	
	}
	void OnClick()
	{
		grzx.SetActive(true);
		a1.text="☆";
      a2.text="☆";
      a3.text="☆";
      a4.text="☆";
      a5.text="☆";
		fenshu.text="0  分";
		a1.color=Color.grey;
		a2.color=Color.grey;
		a3.color=Color.grey;
		a4.color=Color.grey;
		a5.color=Color.grey;
		// Found by a path under pingjia, which GameObject.Find resolves only while pingjia is
		// active, so it must run before pingjia is hidden.
		sc_goodspltj a=GameObject.Find(pingjia.name+"/Button_stijiao").GetComponent<sc_goodspltj>(); 
		a.fenshu=0;
		pingjia.SetActive(false);
	}
	/// <summary>
	/// Delayed version of OnClick, meant to be started as a coroutine.
	/// </summary>
	IEnumerator tuichu()
	{
		yield return new WaitForSeconds(0.2f);
		grzx.SetActive(true);
		a1.text="☆";
      a2.text="☆";
      a3.text="☆";
      a4.text="☆";
      a5.text="☆";
		fenshu.text="0  分";
		sc_goodspltj sss=GameObject.Find(pingjia.name+"/Button_stijiao").GetComponent<sc_goodspltj>();
		sss.fenshu=0;
		pingjia.SetActive(false);
	}
}
