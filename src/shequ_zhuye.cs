/*
 * Returns from the community page sheqy to the main page zhuye, on click or 0.2 seconds after
 * Escape. When "sangegg" exists, it also sets panduanwancheng on its dao_guanggao to true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;

public class shequ_zhuye : MonoBehaviour
{
    public GameObject zhuye;
    public GameObject sheqy;

    void OnClick() {
        zhuye.SetActive(true);
       
        // This stops every fanhui coroutine started by held Escape, so the queued returns do not
        // all run again.
        StopAllCoroutines();
        GameObject aaaa = GameObject.Find("sangegg");
        // "sangegg" may be absent or inactive, because Find skips inactive objects. The flag is
        // then left alone.
        if (aaaa != null) {
            dao_guanggao gg_jz = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            gg_jz.panduanwancheng = true;
        }
        sheqy.SetActive(false);
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {

            // While Escape is held, this starts a new delayed return on each frame.
            StartCoroutine(fanhui());
        }
    }
    IEnumerator fanhui() {
        yield return new WaitForSeconds(0.2f);
        zhuye.SetActive(true);

        // Called inside fanhui, this stops any other pending fanhui runs. This one has no further
        // yield, so it finishes.
        StopAllCoroutines();
        GameObject aaaa = GameObject.Find("sangegg");
        if (aaaa != null)
        {
            dao_guanggao gg_jz = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            gg_jz.panduanwancheng = true;
        }
        sheqy.SetActive(false);
    }
}
