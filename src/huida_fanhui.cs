using UnityEngine;
using System.Collections;

public class huida_fanhui : MonoBehaviour {
	public GameObject huida;
	public GameObject bb_zhuye;
	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {
		// Holding Escape starts a new delayed return every frame, and the repeats just redo the
		// same switch.
		if (Input.GetKey (KeyCode.Escape)) {
			StartCoroutine (fanhui ());
		}
	}
	void OnClick(){
		bb_zhuye.SetActive(true);
		huida.SetActive(false);
	}
	IEnumerator fanhui ()
	{ 
		yield return new WaitForSeconds (0.2f);
		bb_zhuye.SetActive (true);
		huida.SetActive (false);
	}
}
