using UnityEngine;

public class ceshi_tel_url : MonoBehaviour {
	public int aaa;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		// A value of 1 opens a web page; any other value opens the dialer through a tel: URI.
		if(aaa==1)
		{
			Application.OpenURL(@"http://www.baidu.com");	
		}
		else
		{
			Application.OpenURL(@"tel:13800000001");
		}
	}
}
