using UnityEngine;

public class grzx_waimaiyg : MonoBehaviour
{
	public GameObject grzx;
	public GameObject wmyg_list;
	public Person_Msg sfdl;
	public UILabel dltishi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Without a login, shows a prompt and stays on the personal centre.
	/// </summary>
	void OnClick()
	{
	if(!sfdl.shifoudenglu)
	{
	dltishi.gameObject.SetActive(true);
	dltishi.text="请先登陆或注册";
	}
	else
	{
	wmyg_list.SetActive(true);
	// The list always opens on the in-delivery tab.
	GameObject.Find("peisongzhong").SendMessage("OnClick");
	grzx.SetActive(false);
	}
	}
}
