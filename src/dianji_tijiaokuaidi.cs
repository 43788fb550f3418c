using UnityEngine;

/// <summary>
/// Confirm button in the submit dialog; it starts the upload on Button_tijiao.
/// </summary>
public class dianji_tijiaokuaidi : MonoBehaviour
{
    public GameObject sure_tijiaokd;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    void OnClick()
    {
        // SendMessage can start an IEnumerator method as a coroutine, so tijiao_kuaididan runs
        // asynchronously here.
        GameObject.Find("Button_tijiao").SendMessage("tijiao_kuaididan");
        sure_tijiaokd.SetActive(false);
        
    }
}
