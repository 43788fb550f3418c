/*
 * Downloads the detail image named by tupiandizhi from the tu_jiekou base address into this
 * object's UITexture; on a failed download the previous texture stays.
 */
using UnityEngine;
using System.Collections;

public class youhuiquan_jztupian : MonoBehaviour
{
    public string tupiandizhi;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator jiazaitu()
    {
        dizhi url = new dizhi();
        string dizhi = url.tu_jiekou;

        WWW wq = new WWW(dizhi + tupiandizhi);
        yield return wq;
        if (wq.error == null)
        {
            UITexture jiazaitu = gameObject.GetComponent<UITexture>();
            jiazaitu.mainTexture = wq.texture;
        }
    }
}
