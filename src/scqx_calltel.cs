/*
 * Cancel on the call dialog: hides the object held in aaa.
 */
using UnityEngine;

public class scqx_calltel : MonoBehaviour {
public GameObject aaa;

	void OnClick ()
	{
		aaa.SetActive(false);	
	}
	void Update () {
	
	}
}
