/*
 * Opens the order list only for a signed-in user; otherwise it shows a sign-in prompt in tishi.
 */
using UnityEngine;

public class grzxscyg_yglist : MonoBehaviour
{
    public GameObject grzx;
    public GameObject sc_yglist;
    public UILabel tishi;
    void OnClick()
    {

        Person_Msg shifoudenglu = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        if (shifoudenglu.shifoudenglu)
        {
            // The list is activated before Button_psz is looked up, because GameObject.Find only
            // returns active objects; the simulated click loads the "未配送" orders.
            sc_yglist.SetActive(true);
            GameObject.Find("Button_psz").SendMessage("OnClick");
            grzx.SetActive(false);
        }
        else
        {
            tishi.gameObject.SetActive(true);
            tishi.text = "请先登陆或注册";
        }
    }
    void Update()
    {

    }
}
