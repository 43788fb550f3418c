using UnityEngine;

/// <summary>
/// Closes the call confirmation panel without calling.
/// </summary>
public class qxyhxxcalltel : MonoBehaviour {
	public GameObject calltel;

	void OnClick(){
		calltel.SetActive (false);
	}	
	// Update is called once per frame
	void Update () {
	
	}
}
