using UnityEngine;

public class bb_denglu : MonoBehaviour
{
		public GameObject bangbang;
		public GameObject denglu;
	// Use this for initialization
	void Start ()
	{
	 }
	
	// Update is called once per frame
	void Update ()
	{
	 }
	void OnClick(){
		// The login panel is activated first so that Find can locate Button_Login inside it.
		this.denglu.SetActive(true);
		denglu jdy = GameObject.Find ("Button_Login")
			.GetComponent<denglu> ();
		jdy.panduanzifu = "bb_yemian";
		bangbang.SetActive(false);
	}
}
