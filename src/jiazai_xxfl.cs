using UnityEngine;
using LitJson;
/// <summary>
/// Holds a fixed string that is not read anywhere in this class.
/// </summary>
public class jiazai_xxfl : MonoBehaviour {
	string aaa="safas,safas,sasss,fff,gg,hhhh,jjjjj,safsdg";

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
