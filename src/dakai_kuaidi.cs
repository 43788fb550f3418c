using UnityEngine;

/// <summary>
/// Opens the courier page from the main screen.
/// </summary>
public class dakai_kuaidi : MonoBehaviour {
	public GameObject zhujiemian;
	public GameObject kuaidi_jiemian;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		kuaidi_jiemian.SetActive(true);
		// Clicks the "sent" tab so the page opens with its list loaded. The courier page must
		// already be active for Find to see the button.
		GameObject.Find("wojichu_Button").SendMessage ("OnClick");//我寄出按钮显示文字
		zhujiemian.SetActive (false);
	}
}
