/*
 * Fills the login display from the Person_Msg component on "panduandenglu". When logged in, it
 * shows "ID:" plus the username and hides the login button.
 */
using UnityEngine;

public class yonghuid : MonoBehaviour {
	public UILabel userID;
	public GameObject denglu_button;
	void huoqu(){
		Person_Msg userperson = GameObject.Find ("panduandenglu").GetComponent<Person_Msg>();
		if (!userperson.shifoudenglu) {
			userID.text= "";
			denglu_button.SetActive(true);
		}else{
			denglu_button.SetActive(false);
			userID.text="ID:"+userperson.username;
		}
	}
}
