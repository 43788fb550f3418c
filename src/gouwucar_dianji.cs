using UnityEngine;

public class gouwucar_dianji : MonoBehaviour {

	public GameObject tijiaogouwuche;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Forwards the click to "order_car", but only while the submit-cart object is active.
	/// </summary>
	void OnClick(){
		if(tijiaogouwuche.activeSelf==false){
			return;
		}
		GameObject.Find("order_car").SendMessage("OnClick");
	}
}
