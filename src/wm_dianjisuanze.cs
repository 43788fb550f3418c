using UnityEngine;

public class wm_dianjisuanze : MonoBehaviour {
	public GameObject xuanze;
	public UISprite laaaaaa;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Opens the category picker and turns the arrow to pointing up.
	/// </summary>
	void OnClick(){
		xuanze.SetActive (true);
        laaaaaa.spriteName = "shang";
		}
}
