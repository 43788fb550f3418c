using UnityEngine;

public class bb_wodetiwen : MonoBehaviour
{  
	public string username;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void OnClick(){
		Person_Msg msg_msg=GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		// Copies the username at click time, so later logins do not update this field.
		username=msg_msg.username;
	}
}
