/*
 * Returns from search results to the recruitment list, directly on click or 0.1 seconds after
 * Escape, with the same two SetActive calls.
 */
using UnityEngine;
using System.Collections;

public class zhichangsearch_return : MonoBehaviour {
    public GameObject searchList;
    public GameObject zhaopinList;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            // A new coroutine starts on every frame Escape is held, and each repeats the same
            // switch when its wait ends.
            StartCoroutine(tuichu());
        }
	}
    void OnClick()
    {
        searchList.SetActive(false);
        zhaopinList.SetActive(true);
    }
    IEnumerator tuichu()
    {
        yield return new WaitForSeconds(0.1f);
        searchList.SetActive(false);
        zhaopinList.SetActive(true);
    }
}
