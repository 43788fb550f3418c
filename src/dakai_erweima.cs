/*
 * Clicking swaps panels: it shows the ewm object and hides grzx.
 */
using UnityEngine;

public class dakai_erweima : MonoBehaviour {

    public GameObject grzx;
    public GameObject ewm;

    void OnClick()
    {

        ewm.SetActive(true);
        grzx.SetActive(false);


    }

    void Update()
    {
    }

}
