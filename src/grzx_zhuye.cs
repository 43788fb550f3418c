/*
 * Clicking shows zhueye, then sets panduanwancheng on the dao_guanggao of sangegg when that object
 * is active, and finally hides grzx.
 */
using UnityEngine;

public class grzx_zhuye : MonoBehaviour {
    public GameObject zhueye;
    public GameObject grzx;
    void Start()
    {

    }

    void OnClick()
    {
        zhueye.SetActive(true);
        StopAllCoroutines();
        GameObject gg_jz_a = GameObject.Find("sangegg");
        if (gg_jz_a != null)
        {
            dao_guanggao gg_jz = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            gg_jz.panduanwancheng = true;
        }
        grzx.SetActive(false);
    }

    
}
