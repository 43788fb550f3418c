using UnityEngine;

/*拨打电话*/
public class suercall_tel : MonoBehaviour {

	public GameObject calltel;
	public dijia_dadianhua aaa;

	void OnClick(){
		// Numbers longer than 15 chars are cut to their first 11; the trimmed value is stored
		// back.
		if (aaa.tel.Length > 15) {
			aaa.tel = aaa.tel.Substring (0, 11);
		}
		Application.OpenURL ("tel:" + aaa.tel);
		calltel.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
