using UnityEngine;

public class shanchu_tiwen : MonoBehaviour {

	public GameObject shanchu_tishi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		// Starts the delete through SendMessage on the button that owns the shanchu coroutine, and
		// closes the confirmation in the same click.
		GameObject.Find("UI Root_bb_wdtw_xiangqing/shanchu_anniu/Button_delt").SendMessage("shanchu");
		shanchu_tishi.SetActive(false);
	}
}
