using UnityEngine;

public class ceshi_dakailujing : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
		// Opens the app's persistent data folder.
		Application.OpenURL("file://"+Application.persistentDataPath);
    }
}
