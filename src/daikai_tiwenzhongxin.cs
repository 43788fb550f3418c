/*
 * Opens the question list when this object is clicked: a logged-in user sees the list, which
 * starts loading through jz_allquestion, and the main page hides; otherwise only the hint object
 * appears.
 */
using UnityEngine;

public class daikai_tiwenzhongxin : MonoBehaviour 
{
	public GameObject bangbangzhuye;
    public GameObject tiwen_list;
    public GameObject tishi;
	// Use this for initialization
     void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        // The login state is read from the Person_Msg on the scene object panduandenglu at each
        // click.
        Person_Msg a = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        if (a.shifoudenglu)
        {
            tiwen_list.SetActive(true);
            GameObject.Find("jiazai_suoyoubangbang").SendMessage("jz_allquestion");
            bangbangzhuye.SetActive(false);
        }
        else
        {
            tishi.SetActive(true);
        }
    }
}
