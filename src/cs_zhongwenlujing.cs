using UnityEngine;

public class cs_zhongwenlujing : MonoBehaviour {
	public UISprite safas;
	public Transform bbb;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		// Logs a literal that mixes a Chinese character with digits.
		string text="王123";
		Debug.Log(text);
	}
}
