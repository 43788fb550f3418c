/*
 * Opens a job's detail view from the list. ap_tz shows the detail content and copies thirteen text
 * fields into the zpxiangqing_xinxi holder on zp_xinxiContent. It then sends OnClick to
 * Button_zwxq and hides the list. The holder is filled before that message because the tab buttons
 * copy from it when clicked.
 */
using UnityEngine;
using LitJson;

public class zplist_to_zpye : MonoBehaviour {
    public string gongsi_name;
    public string zhiweiname;
    public string fulidaiyu;
    public string tiaojian;
    public string dizhi;
    public string zhiweimiaoshu;
    public string gongsijieshao;
    public string hangye;
    public string xinzi;
    public string tel;
    public string lianxiren;
    public string guimo;
    public string gongsixingzhi;
    public GameObject zp_list;
    public GameObject zp_Content;
    void ap_tz()
    {
        // GameObject.Find skips inactive objects, so activating zp_Content first lets it reach
        // zp_xinxiContent and Button_zwxq if they sit under it.
        zp_Content.SetActive(true);
        zpxiangqing_xinxi zpxiangqing = GameObject.Find("zp_xinxiContent").GetComponent<zpxiangqing_xinxi>();

        zpxiangqing.gongsi_name = gongsi_name;
        zpxiangqing.zhiweiname = zhiweiname;
        zpxiangqing.fulidaiyu = fulidaiyu;
        zpxiangqing.tiaojian = tiaojian;
        zpxiangqing.dizhi = dizhi;
        zpxiangqing.zhiweimiaoshu = zhiweimiaoshu;
        zpxiangqing.gongsijieshao = gongsijieshao;
        zpxiangqing.hangye = hangye;
        zpxiangqing.guimo = guimo;
        zpxiangqing.xinzi = xinzi;
        zpxiangqing.tel = tel;
        zpxiangqing.lianxiren = lianxiren;
        // The source field gongsixingzhi is stored in the holder's gonsixingzhi, which the company
        // tab reads.
        zpxiangqing.gonsixingzhi = gongsixingzhi;
        
        GameObject.Find("Button_zwxq").SendMessage("OnClick");
        zp_list.SetActive(false);
        
    }
}
