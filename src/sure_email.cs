/*
 * Checks a user name and email before a password reset and, on success, switches the form to its
 * password-entry stage. OnClick checks the trimmed inputs locally, posts a forgetpwd request, and
 * on a reply containing "200" shows the two password fields and the change button. It hides the
 * verification controls and passes the user name to xiugai_mima, which sends the new password.
 * chushihua returns the form to the verification stage and clears all four inputs.
 */
using UnityEngine;
using System.Collections;

public class sure_email : MonoBehaviour
{
    public UIInput username;
    public UIInput email;
    public GameObject yanzheng_button;
    public UILabel tishi;
    public UIInput mima;
    public UIInput mima_sure;
    public GameObject xiugai_button;
    public xiugai_mima chuan_username;
    public UILabel title;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator OnClick()
    {
        string yonghuming = username.value.Trim();
        string yx = email.value.Trim();
        // Both values need at least three characters after trimming; a name such as "ab" fails
        // here before any request is sent.
        if(yonghuming.Trim().Length<3||yx.Trim().Length<3)
        {
            tishi.gameObject.SetActive(true);
            tishi.text = "用户名或邮箱格式不正确";
        }
        else
        {
            // The email only has to contain a "." and an "@" somewhere; "a@b" passes the length
            // check but fails here.
            if(!yx.Contains(".")||!yx.Contains("@"))
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "邮箱格式不符";
            }
            else
            {
                dizhi url = new dizhi();
                WWWForm form = new WWWForm();
                form.AddField("type", "forgetpwd");
                form.AddField("Key", url.key_jiekou);
                form.AddField("Uid", yonghuming.Trim());
                form.AddField("email", yx.Trim());
                WWW wq = new WWW(url.jiekou, form);
                yield return wq;
                if (wq.error == null)
                {
                    Debug.Log(wq.text);
                    if (wq.text.Contains("200"))
                    {
                        title.text = "修改密码";
                        Debug.Log("chenggong");
                        xiugai_button.SetActive(true);
                        mima.gameObject.SetActive(true);
                        mima_sure.gameObject.SetActive(true);
                        // xiugai_mima sends this as Uid in updatepwd, so it is set before the
                        // change button becomes visible.
                        chuan_username.username = yonghuming;
                        yanzheng_button.SetActive(false);
                        username.gameObject.SetActive(false);
                        email.gameObject.SetActive(false);
                    }
                    else
                    {
                        tishi.gameObject.SetActive(true);
                        tishi.text = "验证失败请重新输入";
                        // A failed check clears both fields, so the user enters them again.
                        username.value = string.Empty;
                        email.value = string.Empty;
                    }
                }
                else
                {
                    tishi.gameObject.SetActive(true);
                    tishi.text = "网络错误";
                }
            }

        }
    }
    /// <summary>
    /// Does the same as xiugai_chushihua, except that the title text is left unchanged.
    /// </summary>
    void chushihua()
    {
        xiugai_button.SetActive(false);
        mima.gameObject.SetActive(false);
        mima_sure.gameObject.SetActive(false);
        yanzheng_button.SetActive(true);
        username.gameObject.SetActive(true);
        email.gameObject.SetActive(true);
        username.value = string.Empty;
        email.value = string.Empty;
        mima.value = string.Empty;
        mima_sure.value = string.Empty;
    }
}
