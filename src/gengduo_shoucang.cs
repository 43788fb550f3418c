/*
 * Clicking shows shoucangye and sends OnClick to the sc_waimai object as if it were pressed, then
 * hides gengduoye.
 */
using UnityEngine;
using UnityEngine;
public class gengduo_shoucang : MonoBehaviour
{
    public GameObject gengduoye;
    public GameObject shoucangye;

    void OnClick()
    {
        shoucangye.SetActive(true);
        GameObject.Find("sc_waimai").SendMessage("OnClick");
        gengduoye.SetActive(false);
    }
}
