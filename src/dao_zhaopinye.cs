/*
 * Opens the recruitment page from home. It clears the category filter on both the first-page
 * loader and the load-more component, resets paging, triggers zp_jz on the loader and hides home.
 */
using UnityEngine;

public class dao_zhaopinye : MonoBehaviour {
    public GameObject zhuye;
    public GameObject zhaopin;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnClick()
    {

        zhaopin.SetActive(true);
        jiazai_zhaopin zp = GameObject.Find("jiazai_zp").GetComponent<jiazai_zhaopin>();
        zp.fenlei=string.Empty;
        zp_jzgd gdd=GameObject.Find("zp_jzgd").GetComponent<zp_jzgd>();
        gdd.fenlei = string.Empty;
        // These equal zp_jzgd's field defaults, so each visit names new items from item16 and
        // requests page 2 next.
        gdd.count = 16;
        gdd.page = 2;
        GameObject.Find("jiazai_zp").SendMessage("zp_jz");
        zhuye.SetActive(false);
    }
}
