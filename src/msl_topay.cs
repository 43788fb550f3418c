/*
 * Pay button of the cart. It copies the delivery settings from msl_jiazai and checks the footer
 * label. Unless the label reads 去支付, it sends tuichu to Button_return. Otherwise it opens the
 * payment object, enables its collider and passes the cart JSON and fee data to wm_order_input. It
 * then sends jiazai and hides the cart.
 */
using UnityEngine;
using LitJson;

public class msl_topay : MonoBehaviour
{
    public string json;
    public GameObject meishlan;
    public GameObject to_pay;
    public GameObject wm_sp_list;
    public UILabel shifouzhifu;
    private string shifo_peisong;
    private string peisong_price;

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
        msl_jiazai peisongw = GameObject.Find("msl_jiazai").GetComponent<msl_jiazai>();
        shifo_peisong = peisongw.shifo_peisong;
        peisong_price = peisongw.peisong_price;
        // The decision rests on the label text set by msl_jiazai or meishilan_gaibianxianshi, not
        // on the button colour.
        if (shifouzhifu.text.Trim() != "去支付")
        {
            GameObject.Find("Button_return").SendMessage("tuichu");
        }
        else
        {
            to_pay.SetActive(true);
            // If ordercar_pay sits under to_pay, activating to_pay first is required, because
            // GameObject.Find skips inactive objects.
            BoxCollider bo = GameObject.Find("ordercar_pay").GetComponent<BoxCollider>();
            bo.enabled = true;
            msl_jiazai jiazi_json = GameObject.Find("msl_jiazai").GetComponent<msl_jiazai>();
            json = jiazi_json.meishi_object;
            // The fields are set before jiazai is sent, so wm_order_input loads the current cart.
            wm_order_input input_json = GameObject.Find("ordercar_pay").GetComponent<wm_order_input>();
            input_json.json = json;
            input_json.shifo_peisong = shifo_peisong;
            input_json.peisong_price = peisong_price;
            GameObject.Find("ordercar_pay").SendMessage("jiazai");
            meishlan.SetActive(false);
        }
    }
}
