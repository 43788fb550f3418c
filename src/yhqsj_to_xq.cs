/*
 * Shows a coupon's detail page from the fields yhq_sj_nrdj copied in: merchant name, address,
 * reminder and the "￥"-prefixed price go to labels. The coupon ID goes to the claim button, the
 * phone to the call button, and the image name to youhuiquan_jztupian, whose download is then
 * started; the merchant list is hidden.
 */
using UnityEngine;
using LitJson;
public class yhqsj_to_xq : MonoBehaviour
{
    public GameObject tg_dianpu;
    public GameObject youhuiquanxinxi;

    public string tu_name;
    public string sjd_name;
    public string sj_tel;
    public string yhqID;
    public string xf_tishi;
    public string sj_address;
    public string price;
    void xs_xq()
    {
        // Activated first because GameObject.Find skips inactive objects, in case the labels and
        // buttons found by name below sit under it.
        youhuiquanxinxi.SetActive(true);
        UILabel sjming = GameObject.Find("shangjia_ming").GetComponent<UILabel>();
        sjming.text = sjd_name;
        UILabel sjdizhi = GameObject.Find("shangjia_dizhi").GetComponent<UILabel>();
        sjdizhi.text = sj_address;
        UILabel xftishi = GameObject.Find("xiaofeitishi").GetComponent<UILabel>();
        xftishi.text = xf_tishi;

        dianjilingqu_djq yhq_dianjilinqu = GameObject.Find("Button_lijiqianggou").GetComponent<dianjilingqu_djq>();
        yhq_dianjilinqu.daijinquanID = yhqID;
        dijia_dadianhua TEL = GameObject.Find("Button_tel").GetComponent<dijia_dadianhua>();
        TEL.tel = sj_tel;

        UILabel yhq_price = GameObject.Find("price").GetComponent<UILabel>();
        yhq_price.text = "￥ " + price;

        youhuiquan_jztupian yhq_xq_tu = GameObject.Find("yhq_xq_tupian").GetComponent<youhuiquan_jztupian>();
        yhq_xq_tu.tupiandizhi = tu_name;
        GameObject.Find("yhq_xq_tupian").SendMessage("jiazaitu");

        tg_dianpu.SetActive(false);
    }

}
