using UnityEngine;

public class guanbi_dt : MonoBehaviour {

	// Use this for initialization
	
	// Update is called once per frame
	public GameObject aa;
	
	void OnClick()
	{
		// Hides the target object.
		aa.SetActive(false);
	}
}
