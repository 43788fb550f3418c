/*
 * One order row's values, filled by jz_list and read by chuanjiandd, all kept as strings and
 * parsed where they are used.
 */
using UnityEngine;

public class gwxlist_item : MonoBehaviour {

    public string shop_username;
    //商品名称
    public string good_Name;
    //商品ID
    public string goodId;
    //单品数量
    public string goodcount;
    //单品单价
    public string goodprice;
    //单品总计
    public string totleprice;
    //单品配送费
    public string sj_peisongfei;
}
