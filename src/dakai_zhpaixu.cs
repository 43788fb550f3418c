using UnityEngine;

public class dakai_zhpaixu : MonoBehaviour {
	public GameObject scrow_view;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Toggles the sort drop-down.
	/// </summary>
	void OnClick(){
		if(scrow_view.activeSelf){
			scrow_view.SetActive(false);
		}else{
			scrow_view.SetActive(true);
		}
	}
}
