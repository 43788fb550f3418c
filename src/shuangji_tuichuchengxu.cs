/*
 * Hides aaa and quits the application. Application.Quit has no effect in the editor.
 */
using UnityEngine;

public class shuangji_tuichuchengxu : MonoBehaviour {
    public GameObject aaa;
	// Use this for initialization
	void Start () {
	
	}
	void OnClick()
    {
        aaa.SetActive(false);
        Debug.Log("tuichu");
        Application.Quit();
    }
}
