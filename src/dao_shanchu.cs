/*
 * Clicking copies the parent row's pingjiaID and name onto the daikai_shanchu at opendelete, then
 * calls dksc. The values are stored first so quding_shanchu later reads this row's id and name.
 */
using UnityEngine;

public class dao_shanchu : MonoBehaviour
{
private string pingjiaId;
  void OnClick()
  {
  
  wm_yg_dianji chuan=GameObject.Find(gameObject.transform.parent.name).GetComponent<wm_yg_dianji>();
  daikai_shanchu chuang=GameObject.Find("opendelete").GetComponent<daikai_shanchu>();
  chuang.pingjiaId=chuan.pingjiaID;
  chuang.wutiname=gameObject.transform.parent.name;
  GameObject.Find("opendelete").SendMessage("dksc");
  }
}
