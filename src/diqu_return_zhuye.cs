/*
 * Closes the region picker and shows the main page, at once on a click or 0.2 seconds after Escape
 * is seen; the main page is always shown before the picker is hidden.
 */
using UnityEngine;
using System.Collections;

public class diqu_return_zhuye : MonoBehaviour {
    public GameObject diquxuanze;
    public GameObject zhujiemai;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(tuichi());
        }
	
	}
    void OnClick()
    {
       
        zhujiemai.SetActive(true);
        diquxuanze.SetActive(false);
        
    }
    IEnumerator tuichi()
    {
        yield return new WaitForSeconds(0.2f);

        zhujiemai.SetActive(true);
        diquxuanze.SetActive(false);
    }
}
