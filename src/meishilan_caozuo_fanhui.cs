/*
 * Brings the product list back in line with the cart. fanhui_caozuo parses the cart JSON in
 * fanhui_json and sets or blanks the summary labels. It then copies each cart entry's count and
 * total into the matching item's wm_order_sure and count label, and finally asks the total label
 * to redo its minimum-order text. fanhui_json must be set before fanhui_caozuo is sent, as
 * wm_meishilanfanhui does.
 */
using UnityEngine;
using LitJson;

public class meishilan_caozuo_fanhui : MonoBehaviour
{
    public string fanhui_json;
    public GameObject lieibao;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void fanhui_caozuo()
    {
        JsonData jd = JsonMapper.ToObject(fanhui_json);
        JsonData jdItems = jd["OrderList"];
        int count = int.Parse(jd["goods_count"].ToString());
        // When goods_count is 0, the count, unit and total labels are all blanked instead of
        // showing zeros.
        if (count == 0)
        {
            UILabel shuliang = GameObject.Find("fen_s").GetComponent<UILabel>();
            shuliang.text = string.Empty;

            UILabel danwei = GameObject.Find("Label_f_￥").GetComponent<UILabel>();
            danwei.text = string.Empty;

            UILabel zongjia = GameObject.Find("zongjia").GetComponent<UILabel>();
            zongjia.text = string.Empty;
        }
        else
        {
            UILabel shuliang = GameObject.Find("fen_s").GetComponent<UILabel>();
            shuliang.text = jd["goods_count"].ToString();

            UILabel danwei = GameObject.Find("Label_f_￥").GetComponent<UILabel>();
            danwei.text = "份  ￥";

            UILabel zongjia = GameObject.Find("zongjia").GetComponent<UILabel>();
            zongjia.text = jd["order_price"].ToString();
        }

        // Each cart entry is checked against every waimai_liebiao item. MSGID and the trimmed
        // sp_Id are compared as integers, so "07" matches "7".
        for (int y = 0; y < jdItems.Count; y++)
        {
            waimai_liebiao[] othergos = GameObject.Find(lieibao.name).GetComponentsInChildren<waimai_liebiao>();
            foreach (waimai_liebiao otherory in othergos)
            {
                if (int.Parse(jdItems[y]["MSGID"].ToString()) == int.Parse(otherory.sp_Id.Trim()))
                {
                    // Writing count and total into wm_order_sure makes the item's order data match
                    // the cart after edits made there.
                    wm_order_sure yemianduxing = GameObject.Find(otherory.gameObject.name + "/order_tosure").GetComponent<wm_order_sure>();
                    yemianduxing.count = int.Parse(jdItems[y]["msgcount"].ToString());
                    yemianduxing.totle_price = jdItems[y]["totleprice"].ToString();
                    Debug.Log(otherory.gameObject.name);
                    // transform.Find also sees the count and minus button that an earlier return hid.
                    UILabel shuliang = otherory.transform.Find("sul").GetComponent<UILabel>();
                    // A zero count, for example after a confirmed delete, hides both the count
                    // label and the minus button jian.
                    if (int.Parse(jdItems[y]["msgcount"].ToString()) == 0)
                    {
                        shuliang.text = "0";
                        shuliang.gameObject.SetActive(false);
                        GameObject jian = otherory.transform.Find("jian").gameObject;
                        jian.SetActive(false);
                    }
                    else
                    {
                        shuliang.text = jdItems[y]["msgcount"].ToString();
                    }
                }
            }
        }
        // Sent last, so the minimum-order text is worked out after the summary labels hold their
        // new values.
        GameObject.Find("UI Root_wm_splb/order_bc/zongjia").SendMessage("panduanqisong");
    }
}
