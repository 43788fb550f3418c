/*
 * A row in the order list: clicking it hands its order number and status to to_xq and opens the
 * detail page.
 */
using UnityEngine;

public class orders_item : MonoBehaviour
{
    public string order_numb;
    public string leixing;
    // Use this for initialization
    void Start()
    {

    }

    void OnClick()
    {
        // The values must be stored before daxq is sent, because daxq reads them at once.
        scoderto_xiangqing chuan = GameObject.Find("to_xq").GetComponent<scoderto_xiangqing>();
        chuan.order_numb = order_numb;
        chuan.leixing = leixing;
        GameObject.Find("to_xq").SendMessage("daxq");
        Debug.Log(order_numb);
    }

}
