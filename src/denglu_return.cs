/*
 * Leaves the login page without logging in, by the back button or the Escape key. Both paths open
 * the page named by the panduanzifu key of the denglu component on Button_Login, then hide
 * denglujiemian after the target page is shown.
 */
using UnityEngine;
using System.Collections;

public class denglu_return : MonoBehaviour {
    public  GameObject denglujiemian;
    public  GameObject zhujiemian;
    public  GameObject waimai_tijiao;
    public  GameObject gerenzhongxin;
    public  GameObject bangbang;
    public  GameObject shequ_ye;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // GetKey is true on every frame the key is held, so one delayed fanhui is started for each
        // such frame.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());
        }
	}
    /// <summary>
    /// Routes the same way as denglu.tiaozhuan, except that the sqzhuye branch only activates
    /// shequ_ye and sends it no message.
    /// </summary>
    void OnClick()
    {
        denglu panding = GameObject.Find("Button_Login").GetComponent<denglu>();
        string panduanzifu = panding.panduanzifu;
        if (panduanzifu == "wm_order")
        {
            waimai_tijiao.SetActive(true);
            GameObject.Find("ordercar_pay").SendMessage("jiazai");
        }
        else if (panduanzifu == "grzx")
        {
            gerenzhongxin.SetActive(true);
            GameObject.Find(gerenzhongxin.name + "/grzx_pdsfdl").SendMessage("ShowMsg");
        }
        else if (panduanzifu == "bb_yemian")
        {
            bangbang.SetActive(true);
            GameObject.Find("u_ID").SendMessage("huoqu");

        }
        else if (panduanzifu == "sqzhuye")
        {
            shequ_ye.SetActive(true);
        }
        else
        {
            zhujiemian.SetActive(true);
        }
        denglujiemian.SetActive(false);
    }
    /// <summary>
    /// Waits 0.2 seconds before switching; Button_Login must still be active then, since
    /// GameObject.Find skips inactive objects.
    /// </summary>
    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(0.2f);
        denglu panding = GameObject.Find("Button_Login").GetComponent<denglu>();
        string panduanzifu = panding.panduanzifu;
        if (panduanzifu == "wm_order")
        {
            waimai_tijiao.SetActive(true);
            GameObject.Find("ordercar_pay").SendMessage("jiazai");
        }
        else if (panduanzifu == "grzx")
        {
            gerenzhongxin.SetActive(true);
            GameObject.Find(gerenzhongxin.name + "/grzx_pdsfdl").SendMessage("ShowMsg");
        }
        else if (panduanzifu == "bb_yemian")
        {
            bangbang.SetActive(true);
            GameObject.Find("u_ID").SendMessage("huoqu");

        }
        else if (panduanzifu == "sqzhuye")
        {
            shequ_ye.SetActive(true);
        }
        else
        {
            zhujiemian.SetActive(true);
        }
        denglujiemian.SetActive(false);
    }
}
