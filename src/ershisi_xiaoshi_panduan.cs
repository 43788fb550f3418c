/*
 * Switches the order area between three display states by toggling the business button, the call
 * button and the not-accepting-orders panel. The two closed states also write a prompt into
 * tishixinxi: one asks night-time customers to phone in their orders, the other says new orders
 * are paused.
 */
using UnityEngine;

public class ershisi_xiaoshi_panduan : MonoBehaviour
{
    public UILabel tishixinxi;
    public GameObject bujieshoudingdan;
    public GameObject yingye_button;
    public GameObject dadianhua_button;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void quanbuxianshi()
    {
        yingye_button.SetActive(true);
        dadianhua_button.SetActive(false);
        bujieshoudingdan.SetActive(false);
    }

    void shi_xianshi()
    {
        yingye_button.SetActive(false);
        dadianhua_button.SetActive(true);
        bujieshoudingdan.SetActive(true);
        tishixinxi.text = "夜间请直接拨打电话提交订单";
    }

    void fou_xianshi()
    {
        yingye_button.SetActive(false);
        bujieshoudingdan.SetActive(true);
        dadianhua_button.SetActive(false);
        tishixinxi.text = "休息中，暂不接受新的订单";
    }
}
