using UnityEngine;

public class xuanze_all : MonoBehaviour {
	public bool shifuquanxuan;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnClick()
	{
		// All cart rows are collected once; the flag toggles between select all and clear all.
		gwcitem[] ss=GameObject.Find("UIGrid_gwc").GetComponentsInChildren<gwcitem>();
		if(shifuquanxuan==false)
		{
			foreach(gwcitem ll in ss)
			{
				// The item is found again by name, so duplicate names would send the message to
				// the first match only.
				GameObject.Find(ll.gameObject.name).SendMessage("quanxuan");
			}
			shifuquanxuan=true;
		}

        else
		{
			foreach(gwcitem ggg in ss)
			{
				GameObject.Find(ggg.gameObject.name).SendMessage("qx_qx");
			}
			shifuquanxuan=false;
		}
	}
}
