using UnityEngine;

//电话菜单拨打电话
public class dijia_dadianhua : MonoBehaviour {

	/// <summary>
	/// Set elsewhere; suercall_tel reads and may trim it.
	/// </summary>
	public string tel;
	public GameObject calltel;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick(){
		calltel.SetActive (true);
	}
}
