using UnityEngine;

/// <summary>
/// The click handler is empty, so clicking does nothing.
/// </summary>
public class dakai_woyaoji : MonoBehaviour {
	public GameObject title;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

	}
	void OnClick(){
	}
}
