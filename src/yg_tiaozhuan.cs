/*
 * Opens the review panel first, because GameObject.Find only sees active objects. It then passes
 * pingjiaID to Button_stijiao, has it run chushihua, and hides the list.
 */
using UnityEngine;

public class yg_tiaozhuan : MonoBehaviour
{
    public GameObject yg_list;
    public GameObject pingjia;
    public string pingjiaID;

    void tiaozhuan()
    {

        pingjia.SetActive(true);
        tijiaopingjia wm = GameObject.Find("Button_stijiao").GetComponent<tijiaopingjia>();
        wm.PingLunID = pingjiaID;
        GameObject.Find("Button_stijiao").SendMessage("chushihua");
        yg_list.SetActive(false);
    }
}
