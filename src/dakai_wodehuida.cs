/*
 * Opens the answer list if Person_Msg on panduandenglu reports a login, asking jiazai_bbhuida to
 * fill it through jz_wodetw; otherwise it shows the tishi prompt.
 */
using UnityEngine;

public class dakai_wodehuida : MonoBehaviour
{
		public GameObject bb_zhuye;
		public GameObject huida_list;
		public GameObject tishi;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnClick ()
	{ 
		Person_Msg plmsg = GameObject.Find ("panduandenglu").GetComponent<Person_Msg> ();
		if (plmsg.shifoudenglu) {
				huida_list.SetActive (true);
				GameObject.Find ("jiazai_bbhuida").SendMessage("jz_wodetw");
				bb_zhuye.SetActive (false);
		} else {
				tishi.SetActive(true);
		}
	}
}
