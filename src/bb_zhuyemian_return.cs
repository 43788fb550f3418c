/*
 * Returns to the main page at once on click, or 0.2 seconds after Escape: the shanchu panel hides,
 * zhuye shows, and bangbang hides last.
 */
using UnityEngine;
using System.Collections;

public class bb_zhuyemian_return : MonoBehaviour
{
		public GameObject zhuye;
		public GameObject bangbang;
		public GameObject shanchu;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
			if (Input.GetKey (KeyCode.Escape)) {
					StartCoroutine (fanhui ());
			}
	}
	void OnClick ()
	{
		shanchu.SetActive (false);
		zhuye.SetActive (true); 
		StopAllCoroutines (); 
		  bangbang.SetActive (false);
	}
	IEnumerator fanhui ()
	{
		yield return new WaitForSeconds (0.2f);
			shanchu.SetActive (false);
			zhuye.SetActive (true);
			// GetKey starts a return on every frame Escape is held, so this cancels the other
			// returns still waiting.
			StopAllCoroutines (); 
		GameObject sgg = GameObject.Find("sangegg");
		if(sgg!=null){
			dao_guanggao gg_jz=GameObject.Find ("sangegg").GetComponent ("dao_guanggao") as dao_guanggao;
			gg_jz.panduanwancheng=true;
		}
		
			bangbang.SetActive (false);
	}
}
