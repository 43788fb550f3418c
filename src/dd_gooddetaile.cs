/*
 * Returns from the order page to the goods detail page, either at once on click or 0.2 seconds
 * after Escape.
 */
using UnityEngine;
using System.Collections;

public class dd_gooddetaile : MonoBehaviour {

	public GameObject dingdan;
	public GameObject gooddetaile;
	
	void OnClick(){
		gooddetaile.SetActive(true);
		dingdan.SetActive(false);		
	}
	
    void Update ()
    {
        // GetKey is true on every frame the key is down, so each such frame queues another delayed
        // swap.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());
        }
    }
    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(0.2f);
        gooddetaile.SetActive(true);
        dingdan.SetActive(false);
    }
}
