/*
 * Top-level category button: on click it turns every UISprite under its parent white, turns its
 * own yred sprite red, then gives zl_id to jz_spxxfl and sends jzxx_id.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;
public class shangcheng_fenlei : MonoBehaviour {
	public int zl_id;
	// Use this for initialization
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		UISprite[] lboosts=GameObject.Find(transform.parent.name).GetComponentsInChildren<UISprite>();
		foreach(UISprite sp in lboosts)
		{
			sp.color=Color.white;		
		}
		UISprite qqq=GameObject.Find(gameObject.name+"/yred").GetComponent<UISprite>();
		qqq.color=Color.red;
		jz_spxxfl vv=GameObject.Find("jz_xxfl").GetComponent<jz_spxxfl>();
		vv.dfl_id=zl_id;
		GameObject.Find("jz_xxfl").SendMessage("jzxx_id");
	}
}
