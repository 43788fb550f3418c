using UnityEngine;

public class zp_calltel : MonoBehaviour {

	public string tel;
	public GameObject aa;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Dials the phone from the detail panel, then hides the aa panel.
	/// </summary>
	void OnClick(){
		zpxiangqing_xinxi a=GameObject.Find("zp_xinxiContent").GetComponent<zpxiangqing_xinxi>();
			tel=a.tel.Trim();
		// Values longer than 15 characters are cut to their first 11, e.g. a mobile number with
		// extra text; shorter values are dialled as is.
		if (tel.Length>15){
			tel=tel.Substring(0,11);
		}
		else
		{

		}
		Application.OpenURL ("tel:"+tel);
		this.aa.SetActive(false);
	}
}
