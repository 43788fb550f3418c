/*
 * Holds one coupon row's merchant data, filled by the list loaders. A tap copies it into
 * yhqsj_to_xq on "sjyhq_xq" and asks that to show the details. sj_sjnrjz downloads the row's image
 * from tu_jiekou plus tu_name into the row's UItex child, logging a message on failure and leaving
 * the texture unchanged.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class yhq_sj_nrdj : MonoBehaviour
{
    public string tu_name;
    public string sjd_name;
    public string sj_tel;
    public string yhqID;
    public string xf_tishi;
    public string sj_address;

    public string price;
    // Use this for initialization
    void Start()
    {

    }

    void OnClick()
    {
        yhqsj_to_xq a = GameObject.Find("sjyhq_xq").GetComponent<yhqsj_to_xq>();
        a.tu_name = tu_name;
        a.sj_address = sj_address;
        a.sjd_name = sjd_name;
        a.sj_tel = sj_tel;
        a.yhqID = yhqID;
        a.xf_tishi = xf_tishi;
        a.price = price;
        GameObject.Find("sjyhq_xq").SendMessage("xs_xq");
    }

    IEnumerator sj_sjnrjz()
    {
        dizhi url = new dizhi();
        string t_dizhi = url.tu_jiekou;
        WWW wq = new WWW(t_dizhi + tu_name);
        yield return wq;
        if (wq.error == null)
        {
            UITexture tu = GameObject.Find(gameObject.name + "/UItex").GetComponent<UITexture>();
            tu.mainTexture = wq.texture;

        }
        else
        {
            Debug.Log("meiyoutu");
        }
    }
}
