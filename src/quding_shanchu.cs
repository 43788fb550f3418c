/*
 * Confirms a deletion using the line id and row name that dao_shanchu stored on opendelete, sent
 * as a UserOrderDetailDDel request. A reply containing "200" anywhere counts as success: the row
 * of that name under UIGrid_wmddmx is destroyed, the grid is flagged to lay out again, and after
 * 0.1 seconds xianshi is refreshed and ziji hidden.
 */
using UnityEngine;
using System.Collections;

public class quding_shanchu : MonoBehaviour{
public UIGrid grid;
public GameObject ziji;
public GameObject xianshi;
public string mingxiid;
public string wutiname;
   IEnumerator OnClick()
   {
     daikai_shanchu shanchu=GameObject.Find("opendelete").GetComponent<daikai_shanchu>();
     mingxiid=shanchu.pingjiaId;
		 wutiname=shanchu.wutiname;
      dizhi url =new dizhi();
      WWWForm form=new WWWForm();
      form.AddField("Key",url.key_jiekou);
      form.AddField("Type","UserOrderDetailDDel");
      form.AddField("DetailId",mingxiid);
        WWW wq=new WWW(url.jiekou,form);
        yield return wq;
		Debug.Log(wq.text);
             if(wq.error==null){
		  if(wq.text.Contains("200")){
		  //删除成功
		  //重新加载页面
		  GameObject tu=GameObject.Find("UIGrid_wmddmx");
		  if(tu.transform.childCount>0){
		  // Destroy is deferred to the end of the frame, so childCount does not shrink while this
		  // loop runs.
		  for(int i=0;i<tu.transform.childCount;i++){
		  GameObject go=tu.transform.GetChild(i).gameObject;
		  if(go.name==wutiname){
		  Destroy(go);
		  }
		  }
		  }
		  grid.repositionNow=true;
		  yield return new WaitForSeconds(0.1f);
		  // Deactivating and then reactivating xianshi makes its components receive OnDisable and
		  // OnEnable again.
		  this.xianshi.SetActive(false);
		  this.xianshi.SetActive(true);
		  	 ziji.SetActive(false);
		  }
		  else
		  {
		  Debug.Log("weizhicuowu");
		  }
         }
        else
		{
		Debug.Log("wangluocuowu");
}
		        
      }
	
}
