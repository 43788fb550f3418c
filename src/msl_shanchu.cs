/*
 * Confirm button for deleting a cart row. The OnClick coroutine destroys grid rows named
 * shanchu_name and repositions the grid. It zeroes the matching OrderList entries and takes one
 * unit and one unit price off the order totals in msl_jiazai's JSON. Then it sends zengjia,
 * re-activates the list and closes the confirmation object.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class msl_shanchu : MonoBehaviour
{
    public string sp_ID;
    public string shanchu_name;
    public UIGrid grid;
    public GameObject tishi_sure_not;
    public GameObject xianshi_xianshiliebiao;

    private IEnumerator OnClick()
    {
        GameObject tu = GameObject.Find("wm_msl_UIGrid");
        if (tu.transform.childCount > 0)
        {
            for (int i = 0; i < tu.transform.childCount; i++)
            {
                GameObject go = tu.transform.GetChild(i).gameObject;
                // Every child with the matching name is destroyed.
                if (go.name == shanchu_name)
                {
                    Destroy(go);
                }
            }
        }
        // Waits so the destroyed row is gone before the grid repositions.
        yield return new WaitForSeconds(.02f);
        grid.repositionNow = true;
        msl_jiazai meishilan_xinxi = GameObject.Find("msl_jiazai").GetComponent<msl_jiazai>();
        string json = meishilan_xinxi.meishi_object;
        JsonData jd = JsonMapper.ToObject(json);
        // Stays 0 when no entry matches sp_ID; order_price is then unchanged while goods_count
        // still drops by one.
        float sing_price = 0;
        JsonData jdItems = jd["OrderList"];
        for (int i = 0; i < jdItems.Count; i++)
        {
            if (sp_ID == jdItems[i]["MSGID"].ToString())
            {
                jdItems[i]["msgcount"] = 0;
                sing_price = float.Parse(jdItems[i]["singeprice"].ToString());
                jdItems[i]["totleprice"] = 0;
            }
        }
        // Subtracting a single unit matches the row because meishilan_jianqu opens this flow only
        // at count 1; for example, one 12.5 dish takes an order of 30 down to 17.5.
        int order_zongshu = int.Parse(jd["goods_count"].ToString());
        order_zongshu--;
        jd["goods_count"] = order_zongshu;
        float order_zongjiage = float.Parse(jd["order_price"].ToString());
        order_zongjiage -= sing_price;
        jd["order_price"] = order_zongjiage;
        meishilan_xinxi.meishi_object = jd.ToJson();
        GameObject.Find("zongjia_jisuan").SendMessage("zengjia");
        yield return new WaitForSeconds(.1f);
        xianshi_xianshiliebiao.SetActive(false);
        xianshi_xianshiliebiao.SetActive(true);
        tishi_sure_not.SetActive(false);
    }
}
