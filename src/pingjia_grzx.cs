/*
 * Leaves the rating page for grzx and clears it. All five stars go hollow, fenshu shows zero, and
 * the submit button's score returns to 0, so tijiaopingjia refuses to send until a star is picked
 * again. tuichu does the same after a 0.2 second wait.
 */
using UnityEngine;
using System.Collections;

public class pingjia_grzx : MonoBehaviour
{
  public GameObject pingjia;
  public GameObject grzx;
  public UILabel a1;
  public UILabel a2;
  public UILabel a3;
  public UILabel a4;
  public UILabel a5;
  public UILabel fenshu; 
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
	grzx.SetActive(true);
	//状态还原
	//星星
	   a1.text="☆";
	  a2.text="☆";
	  a3.text="☆";
	  a4.text="☆";
	  a5.text="☆";
	  fenshu.text="0  分";
	  // The lookup runs before pingjia is deactivated because GameObject.Find does not return
	  // inactive objects.
	  tijiaopingjia s=GameObject.Find(pingjia.name+"/Button_stijiao").GetComponent<tijiaopingjia>();
	  s.fenshu=0;
	          	  pingjia.SetActive(false);
 
	}
	System.Collections.IEnumerator tuichu()
    {
	  yield return new WaitForSeconds(0.2f);
	grzx.SetActive(true);
	//状态还原
	//星星
	   a1.text="☆";
	  a2.text="☆";
	  a3.text="☆";
	  a4.text="☆";
	  a5.text="☆";
	  fenshu.text="0  分";
	  tijiaopingjia sss=GameObject.Find(pingjia.name+"/Button_stijiao").GetComponent<tijiaopingjia>();
	  sss.fenshu=0;
	          	  pingjia.SetActive(false);
	}
}
