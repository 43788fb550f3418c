/*
 * Back button of the cart. Pressing Escape or clicking starts tuichu. After 0.15 s, tuichu shows
 * the product list and hands msl_jiazai's cart JSON to meishilan_caozuo_fanhui. It then sends
 * fanhui_caozuo so the list takes on the cart's counts, and hides the cart.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class wm_meishilanfanhui : MonoBehaviour
{
    public GameObject meishilan;
    public GameObject sp_liebiao;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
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

    private IEnumerator tuichu()
    {
        yield return new WaitForSeconds(.15f);
        // The product list is activated before the sync, because GameObject.Find, used by
        // fanhui_caozuo, skips inactive objects.
        sp_liebiao.SetActive(true);
        msl_jiazai meishilan_xinxi = GameObject.Find("msl_jiazai").GetComponent<msl_jiazai>();
        meishilan_caozuo_fanhui qucaozuo = GameObject.Find("msl_return_caozuo").GetComponent<meishilan_caozuo_fanhui>();
        // fanhui_json must be set before the message is sent, since fanhui_caozuo parses it
        // immediately.
        qucaozuo.fanhui_json = meishilan_xinxi.meishi_object;
        GameObject.Find("msl_return_caozuo").SendMessage("fanhui_caozuo");
        meishilan.SetActive(false);
    }
}
