/*
 * Returns the password-reset form to its first stage: the verification controls are shown, the
 * password controls hidden, the title reset, and all four inputs cleared. wangji_mima reaches this
 * through SendMessage on the chushihua object when the page opens.
 */
using UnityEngine;

public class xiugai_chushihua : MonoBehaviour
{
    public UIInput username;
    public UIInput email;
    public GameObject yanzheng_button;
    public UIInput mima;
    public UIInput mima_sure;
    public GameObject xiugai_button;
    public UILabel title;
    void chushihua()
    {
        xiugai_button.SetActive(false);
        mima.gameObject.SetActive(false);
        mima_sure.gameObject.SetActive(false);
        yanzheng_button.SetActive(true);
        username.gameObject.SetActive(true);
        email.gameObject.SetActive(true);
        title.text = "验证用户名和邮箱";
        username.value = string.Empty;
        email.value = string.Empty;
        mima.value = string.Empty;
        mima_sure.value = string.Empty;
    }
}
