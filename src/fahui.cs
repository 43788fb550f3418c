/*
 * Returns from the voucher detail view to the voucher list, either on click or, 0.2 seconds later,
 * on Escape; both paths send OnClick to Button_weixiafei.
 */
using UnityEngine;
using System.Collections;

public class fahui : MonoBehaviour
{
    public GameObject daijinquanxiangqing;
    public GameObject djqlist;


    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so each such frame starts another tuichi.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(tuichi());
        }
    }
    void OnClick()
    {
        djqlist.SetActive(true);
        GameObject.Find("Button_weixiafei").SendMessage("OnClick");
        daijinquanxiangqing.SetActive(false);
    }
    IEnumerator tuichi()
    {
        yield return new WaitForSeconds(0.2f);
        djqlist.SetActive(true);
        GameObject.Find("Button_weixiafei").SendMessage("OnClick");
        daijinquanxiangqing.SetActive(false);
    }
}
