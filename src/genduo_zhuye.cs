/*
 * Clicking shows zhuye, then sets panduanwancheng on the dao_guanggao of sangegg when that object
 * is active, and finally hides gengduoye.
 */
using UnityEngine;

public class genduo_zhuye : MonoBehaviour
{
    public GameObject zhuye;
    public GameObject gengduoye;


    void OnClick()
    {
        zhuye.SetActive(true);
        StopAllCoroutines();
        GameObject gg_jz_a = GameObject.Find("sangegg");
        if (gg_jz_a != null)
        {
            dao_guanggao gg_jz = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            gg_jz.panduanwancheng = true;
        }
        gengduoye.SetActive(false);


      
    }
}
