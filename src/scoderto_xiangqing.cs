/*
 * Opens an order's detail page: it activates the page, passes the order number and status to
 * jiaza_yggoods, starts its load, and hides the order list.
 */
using UnityEngine;

public class scoderto_xiangqing : MonoBehaviour
{
    public GameObject xiangqingye;
    public GameObject scoderlist;
    public string order_numb;
    public string leixing;
    // Use this for initialization
    void Start()
    {

    }
    void daxq()
    {
        // The detail page is activated first, because GameObject.Find only returns active objects
        // such as jz_googlist.
        xiangqingye.SetActive(true);
        jiaza_yggoods chuan = GameObject.Find("jz_googlist").GetComponent<jiaza_yggoods>();
        chuan.leixing = leixing;
        chuan.order_numb = order_numb;
        GameObject.Find("jz_googlist").SendMessage("jiazai");
        scoderlist.SetActive(false);
    }

}
