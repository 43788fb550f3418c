/*
 * Sets the minimum-order or delivery-fee text shown under the product list. panduanqisong reads
 * the store's settings from wm_dp_sp. When a fee applies it shows the extra fee; otherwise it
 * compares this object's own total label with the minimum.
 */
using UnityEngine;

public class msl_panduanqisong : MonoBehaviour
{
    private string qisongjia;
    private string shifou_qisong;
    private string qisong_price;
    public UILabel orderxianshi;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void panduanqisong()
    {
        // The total is read from this object's own UILabel, so the script must sit on the
        // total-price label; blank text means nothing has been ordered.
        UILabel totlePrice = gameObject.GetComponent<UILabel>();
        wm_dp_sp qisongprice = GameObject.Find("UI Root_wm_splb/Button_dianpu_sp").GetComponent<wm_dp_sp>();
        qisongjia = qisongprice.qisongjia;
        shifou_qisong = qisongprice.shifo_peisong;
        qisong_price = qisongprice.peisong_price;
        if (shifou_qisong.Contains("否"))
        {
            orderxianshi.text = "另需￥" + qisong_price + "配送费";
        }
        else
        {
            // Default text, which stays when qisongjia is 0, because a zero minimum skips the
            // comparison.
            orderxianshi.text = "起送价" + float.Parse(qisongjia);
            if (totlePrice.text.Trim() != string.Empty)
            {
                if (float.Parse(qisongjia) != 0)
                {
                    // Shortfall is the minimum minus the total, for example 20 − 12 = 8 gives 还差￥
                    // 8起送; zero or less means the minimum is met and shows 去结算.
                    float a = float.Parse(qisongjia) - float.Parse(totlePrice.text.Trim());
                    if (a > 0)
                    {
                        orderxianshi.text = "还差￥ " + a + "起送";
                    }
                    else
                    {
                        orderxianshi.text = "去结算";
                    }
                }
            }
            else
            {
                orderxianshi.text = "起送价￥ " + float.Parse(qisongjia);
            }
        }
    }
}
