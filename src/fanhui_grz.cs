/*
 * Returns from the ewm panel to grzx. A click does this at once; holding Escape does it after a
 * 0.2-second coroutine delay.
 */
using UnityEngine;
using System.Collections;

public class fanhui_grz : MonoBehaviour {

    public GameObject ewm;
    public GameObject grzx;

    void OnClick()
    {
        grzx.SetActive(true);
        ewm.SetActive(false);
    }

    void Update()
    {


        // GetKey is true on every frame the key is held, so a new fanhui coroutine starts on each
        // such frame.
        if (Input.GetKey(KeyCode.Escape))
        {

            StartCoroutine(fanhui());
        }
    }

    IEnumerator fanhui() {
        yield return new WaitForSeconds(0.2f);
        grzx.SetActive(true);
        ewm.SetActive(false);
    
    }
}
