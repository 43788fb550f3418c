/*
 * Starts a job search from the input box. A blank or whitespace-only entry is only logged.
 * Otherwise it shows the search list, passes the text as fenlei to zp_search_jz on
 * jiazai_search_zp, sends zp_jz to that object and hides the recruitment list.
 */
using System;
using UnityEngine;
using LitJson;

public class zp_search : MonoBehaviour {
    public UIInput shuru;
    public GameObject zp_list;
    public GameObject search_list;
    void OnClick()
    {
        if (shuru.value.Trim() != string.Empty)
        {
            // The text is passed as typed, surrounding spaces included; Trim is used only for the
            // blank test.
            string value1 = shuru.value;
            search_list.SetActive(true);
            zp_search_jz zp_sousuo = GameObject.Find("jiazai_search_zp").GetComponent<zp_search_jz>();
            zp_sousuo.fenlei = value1;
            GameObject.Find("jiazai_search_zp").SendMessage("zp_jz");
            zp_list.SetActive(false);
        }
        else
        {
            Debug.Log("空");
        }
    }
}
