/*
 * Leaves the service page for the community home page, by a tap at once or by Escape after 0.2
 * seconds. Either way it sets panduanwancheng on "sangegg" when that object exists, then hides the
 * service page.
 */
using UnityEngine;
using System.Collections;

public class smps_sczy : MonoBehaviour
{
    public GameObject sqzyl;
    public GameObject smpsy;

    void OnClick()
    {
        sqzyl.SetActive(true);
        StopAllCoroutines();
        GameObject aaa = GameObject.Find("sangegg");
        if (aaa != null)
        {
            dao_guanggao aaaaaa = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            aaaaaa.panduanwancheng = true;
        }
        smpsy.SetActive(false);
    }
    void Update()
    {
        // GetKey is true on every frame the key is held, so several fanhui coroutines can start;
        // the first to finish calls StopAllCoroutines and ends the rest.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());

        }
    }
    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(0.2f);
        sqzyl.SetActive(true);
        StopAllCoroutines();
        GameObject aaaaa = GameObject.Find("sangegg");
        if (aaaaa != null)
        {
            dao_guanggao aaaaaa = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            aaaaaa.panduanwancheng = true;
        }
        smpsy.SetActive(false);
    }
}
