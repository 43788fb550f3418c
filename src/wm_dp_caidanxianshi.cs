/*
 * Opens one shop's menu. It shows the menu panel, copies this shop's details into the wm_dp_sp on
 * Button_dianpu_sp and blanks the fen_s, Label_f_￥ and zongjia labels. It then sends that
 * component jiazaimore to reload the product list, and finally hides the shop list.
 */
using UnityEngine;

public class wm_dp_caidanxianshi : MonoBehaviour
{
    public GameObject wm_dianpu;           //父物体界面列表

    public GameObject wm_dp_caidan;           //父物体界面菜单

    public string sj_name;
    public string sj_tel;
    public string qisongjia;
    public string quantianyingye;
    public string shifo_peisong;
    public string peisong_price;
    public string shangjia_ID;

    /// <summary>
    /// The menu panel is activated before the GameObject.Find calls, which only return active
    /// objects. The shop list is hidden only after the reload has been requested.
    /// </summary>
    void xs_caidan()
    {
        wm_dp_caidan.SetActive(true);
        wm_dp_sp sp_caidan = GameObject.Find("UI Root_wm_splb/Button_dianpu_sp").GetComponent<wm_dp_sp>();
        
        sp_caidan.sj_name = sj_name;
        sp_caidan.qisongjia = qisongjia;
        sp_caidan.sj_tel = sj_tel;
        sp_caidan.quantianyingye = quantianyingye;
        sp_caidan.peisong_price = peisong_price;
        sp_caidan.shifo_peisong = shifo_peisong;
        sp_caidan.shangjia_ID = shangjia_ID;
        // Marks the product screen as entered from the main shop list.
        sp_caidan.pdfhzf = "zhuye";

        UILabel waimai_fen = GameObject.Find("fen_s").GetComponent<UILabel>();
        waimai_fen.text = string.Empty;
        UILabel waimai_Label_f = GameObject.Find("Label_f_￥").GetComponent<UILabel>();
        waimai_Label_f.text = string.Empty;
        UILabel waimai_zongjia = GameObject.Find("zongjia").GetComponent<UILabel>();
        waimai_zongjia.text = string.Empty;

        GameObject.Find("UI Root_wm_splb/Button_dianpu_sp").SendMessage("jiazaimore");//加载更多
        wm_dianpu.SetActive(false);
    }
}
