/*
 * Opens the delete panel first, because GameObject.Find only sees active objects, then passes the
 * voucher ID and row name to its confirm button.
 */
using UnityEngine;

public class daikaishanchu : MonoBehaviour
{
    public string yhqID;
    public GameObject shanchuye;
    public string wutiname;

    void ak_shanchu()
    {
        shanchuye.SetActive(true);
        d_shanchu_sure a = GameObject.Find(shanchuye.name + "/Scroll View/Texture/Button_sure").GetComponent<d_shanchu_sure>();
        a.wutiname = wutiname;
        a.yhqId = yhqID;

    }

}
