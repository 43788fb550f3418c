using UnityEngine;

public class dianji_quxiao : MonoBehaviour {

	// Use this for initialization

	public UITexture tupian;
	public tijiao_bangbang tupian_chuli;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Removes the chosen photo: the attach flag, the bytes and the preview are all cleared
	/// together, so nothing stale is uploaded.
	/// </summary>
	void OnClick()
	{
		tupian_chuli.sfyt=false;
		tupian_chuli.bytes=null;
		tupian.mainTexture = null;
		gameObject.SetActive(false);
	}
}
