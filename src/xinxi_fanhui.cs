/*
 * Back button from a coupon's details to the coupon list.
 */
using UnityEngine;

public class xinxi_fanhui : MonoBehaviour
{
    public GameObject yhq_xq;
    public GameObject yhq_list;
    void OnClick()
    {
        yhq_list.SetActive(true);
        yhq_xq.SetActive(false);
    }
}
