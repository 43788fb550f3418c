/*
 * Returns from grzx to zhuye after a 0.2-second delay, triggered by a click or by holding Escape.
 * When sangegg is active, it also sets panduanwancheng on that object's dao_guanggao.
 */
using UnityEngine;
using System.Collections;

public class gerenzhongxinfanhui : MonoBehaviour
{
    public GameObject grzx;
    public GameObject zhuye;
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(tuichu());
        }
    }
    void OnClick()
    {

        StartCoroutine(tuichu());

    }

    IEnumerator tuichu()
    {
        yield return new WaitForSeconds(0.2f);
        zhuye.SetActive(true);
        // tuichu runs that are still waiting out their delay are stopped here, such as the many
        // queued while Escape is held.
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
