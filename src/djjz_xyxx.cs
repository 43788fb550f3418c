/*
 * Clicking sends jz to the object named jzdd so it reloads.
 */
using UnityEngine;

public class djjz_xyxx : MonoBehaviour {
	public UILabel ziji, qita;
	public GameObject xyx_scrow,smps_scrow;
	void OnClick () 
	{
		GameObject.Find("jzdd").SendMessage("jz");
	}
}
