using UnityEngine;
using System;
public class ceshi_shijianxiaoshi : MonoBehaviour {
	public int aaaaaa;
	public int xiaoshi;
	public UILabel tishi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{

		xiaoshi=DateTime.Now.Hour;

		// Local hours 9 through 21 count as inside; before 09:00 or from 22:00 on is outside.
		if(xiaoshi<9 ||xiaoshi>=22)
		{
			tishi.text="不在时间段";
			Debug.Log("不在时间段");
		}
		else
		{
			tishi.text="在时间断";
			Debug.Log("在时间断");
	   	}

	}
}
