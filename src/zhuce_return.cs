/*
 * Leaves the registration page without registering, by the back button or Escape. It opens the
 * page named by the panduanzifu key on the zhuce component of Button_zhuce, then hides
 * zhucejiemian after the target is shown. The routing matches what zhuce does after a successful
 * registration.
 */
using UnityEngine;
using System.Collections;

public class zhuce_return : MonoBehaviour {
    public GameObject zhucejiemian;
    public GameObject zhujiemian;
    public GameObject waimai_tijiao;
    public GameObject gerenzhongxin;
    public GameObject bangbang;
    public GameObject shequye;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            // A held key restarts the wait, so the page switches once, after the key is let go.
            StopAllCoroutines();
            StartCoroutine(fanhui());
        }
	}
    /// <summary>
    /// Runs at once; Button_zhuce must be active when it is looked up, as GameObject.Find skips
    /// inactive objects.
    /// </summary>
    void OnClick()
    {
        zhuce panding = GameObject.Find("Button_zhuce").GetComponent<zhuce>();
        string panduanzifu = panding.panduanzifu;
        // For example, grzx activates gerenzhongxin and sends ShowMsg to its child grzx_pdsfdl,
        // found by a path built from the page's name.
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
            shequye.SetActive(true);
            GameObject.Find("denglu").SendMessage("chushihua");
        }
        else
        {
            zhujiemian.SetActive(true);
        }
        zhucejiemian.SetActive(false);
    }
     /// <summary>
     /// Waits 0.2 seconds before routing exactly as OnClick does; a run cancelled by Update's
     /// StopAllCoroutines changes nothing, since all of its work comes after the wait.
     /// </summary>
     IEnumerator fanhui()
     {
         yield return new WaitForSeconds(0.2f);
         zhuce panding = GameObject.Find("Button_zhuce").GetComponent<zhuce>();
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
             shequye.SetActive(true);
             GameObject.Find("denglu").SendMessage("chushihua");
         }
         else
         {
             zhujiemian.SetActive(true);
         }
         zhucejiemian.SetActive(false);

     }
}
