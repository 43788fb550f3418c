using UnityEngine;

public class xstp_big : MonoBehaviour {


	// Use this for initialization
	
	// Update is called once per frame
	public GameObject xstp;
	public UITexture xiaotu;
	public UITexture datu;
	void OnClick()
	{
		// Opens the full-size view only when a thumbnail has loaded, sharing the same texture.
		if(xiaotu.mainTexture!=null)
		{
			xstp.SetActive(true);
			datu.mainTexture=xiaotu.mainTexture;
		}
	
	}
}
