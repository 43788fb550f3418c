/*
 * Switches from the login page to the registration page and copies the login page's route key into
 * the zhuce component, so registration opens the same follow-up page.
 */
using UnityEngine;

public class login_to_regit : MonoBehaviour {
    public GameObject login;
    public GameObject zhuce;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        
	}
    void OnClick()
    {
        // Activated before the Find below, which returns only active objects.
        zhuce.SetActive(true);
        denglu panding = GameObject.Find("UI Root_Login/Button_Login").GetComponent<denglu>();

        zhuce panding_zhuce = GameObject.Find("UI Root_zhuce/Button_zhuce").GetComponent<zhuce>();
        panding_zhuce.panduanzifu = panding.panduanzifu; 
        
        login.SetActive(false);
        
        
    }
}
