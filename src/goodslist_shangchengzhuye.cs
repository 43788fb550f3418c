/*
 * Goes back from the goods list to the mall home page. A click also sends xs to jz_xxfl, while
 * Escape only swaps the pages after 0.2 seconds, once for each frame the key is held.
 */
using UnityEngine;
using System.Collections;

public class goodslist_shangchengzhuye : MonoBehaviour {

	public GameObject shangchengzhuye;
	public GameObject Goodslist;
	void Update ()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());
        }
	}
	void OnClick(){
       
		shangchengzhuye.SetActive(true);
		GameObject.Find("jz_xxfl").SendMessage("xs");
		Goodslist.SetActive(false);
	}
    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(0.2f);
        shangchengzhuye.SetActive(true);
        Goodslist.SetActive(false);
    }
}
