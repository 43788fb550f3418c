/*
 * Deletes one voucher on the server when the confirm button is clicked. It uses the yhqId and
 * wutiname that daikaishanchu fills in. It then removes the matching row from the voucher grid and
 * closes the confirm panel.
 */
using UnityEngine;
using System.Collections;

public class d_shanchu_sure : MonoBehaviour
{

    public string yhqId;
    string username;
    public string wutiname;
    public UIGrid grid;

    public GameObject ziji;
    public GameObject xianshi;

    IEnumerator OnClick()
    {
        dizhi url = new dizhi();
        //设置接口                
        string jiekou = url.jiekou;
        //接口地址
        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "UserVoucherDel");//删除优惠券
        form.AddField("MxID", yhqId);
        WWW wq = new WWW(jiekou, form);
        yield return wq;
        // Success is judged only by the reply text containing "200"; other replies and network
        // errors only write a log line.
        if (wq.error == null)
        {
            if (wq.text.Contains("200"))
            {
                GameObject tu = GameObject.Find("UIGrid_huodeyouhu");
                if (tu.transform.childCount > 0)
                {
                    for (int i = 0; i < tu.transform.childCount; i++)
                    {
                        GameObject go = tu.transform.GetChild(i).gameObject;
                        // Every child whose name equals wutiname is destroyed; that name is the
                        // parent row name passed along by dianjishanchu.
                        if (go.name == wutiname)
                        {
                            Destroy(go);
                        }
                    }
                }
                grid.repositionNow = true;
                yield return new WaitForSeconds(0.2f);
                // Turning xianshi off and on again fires its disable and enable callbacks.
                xianshi.SetActive(false);
                xianshi.SetActive(true);
                ziji.SetActive(false);
                Debug.Log("chenggong");
            }
            else
            {
                Debug.Log("shibai");
            }
        }
        else
        {
            Debug.Log("wangluocuowu");
        }
    }
}
