/*
 * Returns from the sc_ygsp page to grzx on a click, or after a 0.2 second wait when Escape is
 * pressed.
 */
using UnityEngine;
using System.Collections;

public class fanhui_grzx : MonoBehaviour {
    public GameObject sc_ygsp;
    public GameObject grzx;
    void OnClick()
    {
        grzx.SetActive(true);
        sc_ygsp.SetActive(false);
        }

    void Update()
    {
        // GetKey is true on every frame the key is held, so several coroutines can start; each one
        // sets the same two states.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());
        }

    }
    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(.2f);
        grzx.SetActive(true);
        sc_ygsp.SetActive(false);
    }
	}
