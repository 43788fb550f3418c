/*
 * Opens the call dialog by showing the object held in aaa.
 */
using UnityEngine;

public class scxianshi_calltel : MonoBehaviour {
public GameObject aaa;

	void OnClick ()
	{
	aaa.SetActive(true);	
	}
	void Update () {
	
	}
}
