/*
 * Shows and toggles whether the current shop is in the user's favourites. pdsfsc resets the heart
 * to grey and starts panduansc, which asks the server with sercollect. OnClick then sends
 * addcollect or delcollect depending on soucang. The soucang flag and the record id in scid are
 * the state these methods share. The collider ziji is disabled while a request is running, which
 * blocks repeated clicks until the reply arrives.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class sc_shoucang : MonoBehaviour {

    /// <summary>
    /// True when the shop is currently shown as favourited; OnClick uses it to choose between
    /// adding and deleting.
    /// </summary>
    public bool soucang = false;
    public UISprite scaixin;//收藏图片
    public GameObject tishi;
    public UILabel tishi_content;
    public jzsc_shopgoods shop_id;
    public BoxCollider ziji;

    public GameObject sc_tishi;
    public UILabel scts_content;

    /// <summary>
    /// Id of the favourite record; delcollect needs it, and it is emptied after a delete.
    /// </summary>
    public string scid = string.Empty;

    /// <summary>
    /// Starts from the not-favourited state, so the grey heart shows until panduansc confirms
    /// otherwise.
    /// </summary>
    void pdsfsc() {

        scid = string.Empty;
        soucang = false;
        scaixin.color = new Color(150f / 255f, 150f / 255f, 150f / 255f);
        ziji.enabled = true;
        StartCoroutine(panduansc());
    
    }

    void jzpd() {
    }

   IEnumerator OnClick() {

        //获取登陆信息
        Person_Msg user_msg = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        
        //是否已经登陆
        if (user_msg.shifoudenglu && soucang==false)
        {
            // Disabled so a second click cannot start another request while this one runs.
            ziji.enabled = false;
            dizhi url = new dizhi();

            WWWForm form = new WWWForm();
            form.AddField("Key", url.key_jiekou);
            form.AddField("Type", "addcollect");
            form.AddField("Uid", user_msg.username); 
            // The shop comes from the linked jzsc_shopgoods.
            form.AddField("sid", shop_id.shop_ID);

            WWW wq = new WWW(url.jiekou, form);
            yield return wq;
            Debug.Log(wq.text);
            if (wq.error == null)
            {

                // On success the heart turns red, and the record id is read from the reply's "id"
                // field for later deletion.
                if (wq.text.Contains("200"))
                {
                    sc_tishi.SetActive(true);
                    scts_content.text = "收藏成功";
                    soucang = true;
                    ziji.enabled = true;
                    scaixin.color = Color.red;

                    JsonData jd = JsonMapper.ToObject(wq.text);
                    scid = (string)jd["id"];
                }
                else
                {
                    sc_tishi.SetActive(true);
                    scts_content.text = "网络错误";
                    ziji.enabled = true;
                    soucang = false;
                    scaixin.color = new Color(150f / 255f, 150f / 255f, 150f / 255f);
                }
            }
            else
            {
                // When the request fails, soucang and the heart keep their previous state.
                sc_tishi.SetActive(true);
                scts_content.text = "网络错误";
                ziji.enabled = true;
            }
        }
        else if (user_msg.shifoudenglu && soucang==true)
        {
            ziji.enabled = false;
            dizhi url = new dizhi();
            WWWForm form = new WWWForm();
            form.AddField("Key", url.key_jiekou);
            form.AddField("Type", "delcollect");
            // Deletion is addressed by the stored record id, not by user and shop.
            form.AddField("id", scid);
            
            
            WWW wq = new WWW(url.jiekou, form);
            yield return wq;
            Debug.Log(wq.text);
            if (wq.error == null)
            {
                
                if (wq.text.Contains("200"))
                {
                    sc_tishi.SetActive(true);
                    scts_content.text = "已取消";
                    soucang = false;
                    ziji.enabled = true;
                    scaixin.color = new Color(150f / 255f, 150f / 255f, 150f / 255f);
                    // The id is cleared because the record no longer exists.
                    scid = string.Empty;
                    
                }
                else
                {
                    sc_tishi.SetActive(true);
                    scts_content.text = "网络错误";
                    ziji.enabled = true;
                    // Keeps the favourited state when the server did not confirm the delete.
                    soucang = true;
                }

            }
            else
            {
                sc_tishi.SetActive(true);
                scts_content.text = "网络错误";
                ziji.enabled = true;
            }
        }
        else
        {
            // A click without login only shows 请先登录.
            sc_tishi.SetActive(true);
            scts_content.text = "请先登录";
            Debug.Log("没有登录");
        }


    }

    /// <summary>
    /// Asks whether this user has already saved shop_ID. A reply containing "200" marks it
    /// favourited; note the id is read from "sid" here but from "id" after addcollect.
    /// </summary>
    IEnumerator panduansc(){
        //获取登陆信息
        Person_Msg user_msg = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();


        ziji.enabled = false;
        dizhi url = new dizhi();

        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "sercollect");
        form.AddField("Uid", user_msg.username);
        form.AddField("sid", shop_id.shop_ID);

        WWW w1 = new WWW(url.jiekou, form);
        yield return w1;
        Debug.Log(w1.text);
        if (w1.error == null)
        {
            if (w1.text.Contains("200"))
            {
                soucang = true;
                ziji.enabled = true;
                scaixin.color = Color.red;

                JsonData jd = JsonMapper.ToObject(w1.text);
                scid = (string)jd["sid"];
            }
            else
            {
                ziji.enabled = true;
                soucang = false;
                scaixin.color = new Color(150f / 255f, 150f / 255f, 150f / 255f);
            }
        }
        else
        {
            // On a failed request only the collider is restored, so the grey state set by pdsfsc
            // remains.
            ziji.enabled = true;
            
        }
                    
        
    }


}
