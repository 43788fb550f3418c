/*
 * Shows a loading text on the button and asks jzgd_list to append the next page of orders.
 */
using UnityEngine;

public class orderdd_jzgd : MonoBehaviour
{
    void OnClick()
    {
        UILabel Name = gameObject.GetComponentInChildren<UILabel>();
        Name.text = "正在加载…";
        GameObject.Find("jzgd_list").SendMessage("jiazai_orders");
    }
}
