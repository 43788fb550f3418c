/*
 * Holds one list row's question data and acts on it. Clicking the row copies the data onto the
 * quhuida component of dao_twxiangqing and asks that object to run dakaihuifu; the list loaders
 * fill the fields and start jiazai_pic by name when the row has a picture.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

using LitJson;
public class item_dianjia : MonoBehaviour
{
    public string id;
    public string uid;
    public string time;
    public string pic_name;
    public string content;
    public string address;
    public string cishu;
    void  OnClick()
    {
        // id, uid, time, pic_name, content and address are copied; cishu stays on the row.
        quhuida a = GameObject.Find("dao_twxiangqing").GetComponent<quhuida>();
        a.id = id;
        a.uid = uid;
        a.time = time;
        a.pic_name = pic_name;
        a.content = content;
        a.address = address;
        GameObject.Find("dao_twxiangqing").SendMessage("dakaihuifu");
    }
    IEnumerator jiazai_pic()
    {
        dizhi url = new dizhi();
        // The texture is found by this row's scene-wide name, so that name must be unique when
        // this runs.
        UITexture aa = GameObject.Find(gameObject.name + "/Texture").GetComponent<UITexture>();
        WWW wq = new WWW(url.bpic_jiekou + pic_name);
        yield return wq;
        // On a download error the row keeps whatever texture it already had.
        if (wq.error == null)
        {
            aa.mainTexture = wq.texture;
            Debug.Log(gameObject.name + ":" + pic_name);
        }
    }
}
