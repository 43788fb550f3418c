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
		// All goods items are collected once; the flag toggles between select all and clear all.
		zx_goodsitem[] ss=GameObject.Find("UIGrid_scgoodspayd").GetComponentsInChildren<zx_goodsitem>();
		if(shifuquanxuan==false)
		{
			foreach(zx_goodsitem ll in ss)
			{
				// The item is found again by name, so duplicate names would send the message to
				// the first match only.
				GameObject.Find(ll.gameObject.name).SendMessage("quanxuan");
			}
			shifuquanxuan=true;
		}

        else
		{
			foreach(zx_goodsitem ggg in ss)
			{
				GameObject.Find(ggg.gameObject.name).SendMessage("qx_qx");
			}
			shifuquanxuan=false;
		}
	}
}
