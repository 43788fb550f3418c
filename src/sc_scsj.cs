using UnityEngine;

public class sc_scsj : MonoBehaviour {

	//Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
