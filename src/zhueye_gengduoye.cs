/*
 * Clicking shows gengduoye and hides zhueye; genduo_zhuye makes the reverse move.
 */
using UnityEngine;

public class zhueye_gengduoye : MonoBehaviour {

    public GameObject zhueye;
    public GameObject gengduoye;

    void OnClick()
    {
        gengduoye.SetActive(true);
        zhueye.SetActive(false);
    }

    void Update()
    {
    }
}
