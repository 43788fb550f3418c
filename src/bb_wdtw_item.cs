/*
 * Holds one question's fields on a list item, opens that question's details when clicked, and
 * loads the item's picture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class bb_wdtw_item : MonoBehaviour//加载提交的问题详情
{
    //将item信息传递获取
    public string id;
    public string uid;
    public string time;
    public string pic_name;
    public string content;
    public string address;
    public string cishu;

    /// <summary>
    /// Copies the fields to dao_wdtw_xiangqing on dao_twxiangqing before sending jiazai_xiangqing
    /// there, so the details load reads this item's values.
    /// </summary>
    void OnClick()
    {
        dao_wdtw_xiangqing xiangqing = (dao_wdtw_xiangqing)GameObject.Find("dao_twxiangqing").GetComponent<dao_wdtw_xiangqing>();
        xiangqing.id = id; xiangqing.uid = uid; xiangqing.time = time; xiangqing.pic_name = pic_name; xiangqing.content = content; xiangqing.address = address;
        GameObject.Find("dao_twxiangqing").SendMessage("jiazai_xiangqing");

    }
    /// <summary>
    /// Started through SendMessage by the list loaders. On a download error the texture is left as
    /// it was.
    /// </summary>
    IEnumerator jiazai_pic()
    {
        dizhi url = new dizhi();

        UITexture tupian = (UITexture)GameObject.Find(base.gameObject.name + "/Texture").GetComponent<UITexture>();
        WWW wq = new WWW(url.bpic_jiekou + pic_name);
        Debug.Log(url.bpic_jiekou + pic_name);
        yield return wq;
        if (wq.error == null)
        {
            tupian.mainTexture = wq.texture;
        }
        else
        {
            Debug.Log("zzzzzzzzzzzzzzzzzzzzzzzzzzz");
        }
    }
}
