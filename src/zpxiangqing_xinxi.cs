/*
 * A plain holder for one posting's text fields. zplist_to_zpye fills it, and the job and company
 * tab buttons read it when they fill their labels.
 */
using UnityEngine;
using LitJson;

public class zpxiangqing_xinxi : MonoBehaviour {
    public string gongsi_name;
    public string zhiweiname;
    public string fulidaiyu;
    public string tiaojian;
    public string dizhi;
    public string zhiweimiaoshu;
    public string gongsijieshao;
    public string hangye;
    public string guimo;
    public string xinzi;
    public string tel;
    public string lianxiren;
    public string gonsixingzhi;
}
