/*
 * Sends a new password for the user name that was checked earlier and returns to the login page on
 * success. OnClick disables its own collider while it runs, so repeated clicks cannot start
 * overlapping requests. It checks that both entries have at least six characters and match, posts
 * updatepwd with the trimmed first entry, and enables the collider again on every outcome.
 */
using UnityEngine;
using System.Collections;

public class xiugai_mima : MonoBehaviour
{
    /// <summary>
    /// Filled in by sure_email after a successful check and sent as Uid.
    /// </summary>
    public string username;
    public UIInput mima1;
    public UIInput mima2;
    public BoxCollider ziji;
    public UILabel tishi;
    public GameObject denglujiemian;
    public GameObject xiugaiye;
    // Use this for initialization
    void Start()
    {

    }

    IEnumerator OnClick()
    {
        ziji.enabled = false;
        // Length > 5 means six or more characters; "12345" is refused with the length message.
        if (mima1.value.Length > 5 && mima2.value.Length > 5 )
        {
            // The two entries are compared untrimmed, while the value sent below is trimmed.
            if (mima1.value == mima2.value)
            {
                dizhi url = new dizhi();
                WWWForm form = new WWWForm();
                form.AddField("type", "updatepwd");
                form.AddField("Key", url.key_jiekou);
                form.AddField("Uid",username);
                form.AddField("pwd", mima1.value.Trim());
                WWW wq = new WWW(url.jiekou, form);
                yield return wq;
                if (wq.error == null)
                {
                    if (wq.text.Contains("200"))
                    {
                        Debug.Log(wq.text);
                        tishi.gameObject.SetActive(true);
                        tishi.text = "修改成功";
                        // The 1.2 second pause keeps the success message visible, and the collider
                        // stays disabled until the page switches.
                        yield return new WaitForSeconds(1.2f);
                        ziji.enabled = true;
                        denglujiemian.SetActive(true);
                        xiugaiye.SetActive(false);
                    }
                    else
                    {
                        ziji.enabled = true;
                        tishi.gameObject.SetActive(true);
                        tishi.text = "网络拥堵，请重新提交";
                    }
                }
                else
                {
                    ziji.enabled = true;
                    tishi.gameObject.SetActive(true);
                    tishi.text = "网络错误";
                }
            }
            else
            {
                ziji.enabled = true;
                tishi.gameObject.SetActive(true);
                tishi.text = "两次输入不一致";
            }
        }
        else
        {
            ziji.enabled = true;
            tishi.gameObject.SetActive(true);
            tishi.text = "请输入六位以上字母数字";
        }
      }
    }
