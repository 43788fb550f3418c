/*
 * Closes the review list on a click or while Escape is held. It destroys every child of
 * wm_sppj_UIGrid except wenzi1 and hides wupingjia. After 0.2 seconds it shows sp_list and hides
 * pingjia_list.
 */
using UnityEngine;
using System.Collections;

public class pingjia_splist : MonoBehaviour {
	public GameObject pingjia_list;
	public GameObject sp_list;
	
	public GameObject wupingjia;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetKey(KeyCode.Escape)){
			StartCoroutine(tuichu());
		}
	}
	void OnClick () 
	{
		StartCoroutine(tuichu());
	}
	
		IEnumerator tuichu(){
		GameObject tu=GameObject.Find("wm_sppj_UIGrid");
			if( tu.transform.childCount>0){
			
			for(int i=0;i<tu.transform.childCount;i++){
				GameObject go=tu.transform.GetChild(i).gameObject;
				if(go.name!="wenzi1"){
					Destroy(go);
				}
			}	
		}

		wupingjia.SetActive(false);
		yield return new WaitForSeconds(.2f);
			sp_list.SetActive(true);
			pingjia_list.SetActive(false);
		}
}
