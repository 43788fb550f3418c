using UnityEngine;

public class quxiaotupian_qx : MonoBehaviour {

	// Use this for initialization
	
	// Update is called once per frame
	public UITexture tupian;
	public GameObject quxiaoanniu;
	void Start () {
	
	}
	void Update () {
	
	}
	void OnClick()
	{
		// Tapping the preview toggles the remove button, but only while a photo is shown.
		if(tupian.mainTexture!=null)
		{
			if(!quxiaoanniu.activeSelf)
			{
				quxiaoanniu.SetActive(true);
			}
			else
			{
				quxiaoanniu.SetActive(false);
			}
		}
	}
}
