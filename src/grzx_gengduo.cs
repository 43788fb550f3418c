/*
 * Clicking shows gengduoye and hides grzx, moving from one panel to the other.
 */
using UnityEngine;

public class grzx_gengduo : MonoBehaviour {

    public GameObject grzx;
    public GameObject gengduoye;

    void OnClick()
    {
        gengduoye.SetActive(true);
        grzx.SetActive(false);
    
    }

    void Update()
    {
    }

}
