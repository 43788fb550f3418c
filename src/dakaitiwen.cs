/*
 * When Person_Msg reports a login, this shows wdtiwen_list, sends jz_wodetw to jz_wodetiwen and
 * hides bangbang; otherwise it shows the tishi prompt.
 */
using UnityEngine;

public class dakaitiwen : MonoBehaviour {
	public GameObject bangbang;
	public GameObject wdtiwen_list;
	public GameObject tishi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		Person_Msg gerenxinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		if(gerenxinxi.shifoudenglu)
		{
			wdtiwen_list.SetActive(true);		
			GameObject.Find("jz_wodetiwen").SendMessage("jz_wodetw");
			bangbang.SetActive(false);
		}
		else
		{
			tishi.SetActive(true);
		}
	}
}
