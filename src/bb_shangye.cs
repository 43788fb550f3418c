using UnityEngine;

public class bb_shangye : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnClick(){
		// The full path restricts Find to Button_xia under UI Root_bangbang.
		GameObject.Find("UI Root_bangbang/Button_xia").SendMessage ("shangfan");
	}
}
