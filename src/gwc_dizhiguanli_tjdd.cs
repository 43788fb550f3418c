/*
 * Goes back from the address manager to the order submission page, on a tap or 0.2 seconds after
 * Escape is seen.
 */
using UnityEngine;
using System.Collections;

public class gwc_dizhiguanli_tjdd : MonoBehaviour {

    public GameObject dizhiguanli;
    public GameObject tjdd;
    void OnClick()
    {
        tjdd.SetActive(true);
        dizhiguanli.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
        // GetKey stays true on every frame the key is held, so several coroutines can start, and
        // each makes the same switch.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());
        }
	}

    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(0.2f);
        tjdd.SetActive(true);
        dizhiguanli.SetActive(false);
    }
}
