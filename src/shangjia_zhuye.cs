using UnityEngine;
using System.Collections;

/// <summary>
/// Returns from the shop page to the home page after 0.2 s, on click or on the back key.
/// </summary>
public class shangjia_zhuye : MonoBehaviour
{
	
	public GameObject shangjia;
	public GameObject zhuye;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Held keys start a new coroutine on every frame; each one does the same switch.
		if(Input.GetKey(KeyCode.Escape)){
			StartCoroutine (tuichu ());
		}
	}
	
	
	
	void OnClick(){
		
		StartCoroutine (tuichu ());	
	}
	
	IEnumerator tuichu(){
		
		yield return new WaitForSeconds(0.2f);
		zhuye.SetActive(true);
		shangjia.SetActive(false);	
	}
}
