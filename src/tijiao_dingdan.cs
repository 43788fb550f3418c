/*
 * OnClick relays the submission by sending tijiao_dingdan to ordercar_pay, then hides the prompt.
 * xinxi_queding fills the prompt with the username from Person_Msg and the trimmed address and
 * phone, and asks whether to submit.
 */
using UnityEngine;

public class tijiao_dingdan : MonoBehaviour
{
    public UILabel tishineirong;
    public GameObject tishi;
    public UIInput tel;
    public UIInput dizhi;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        GameObject.Find("ordercar_pay").SendMessage("tijiao_dingdan");
        tishi.SetActive(false);
    }

    void xinxi_queding()
    {
        Person_Msg zifu = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        string name = zifu.username;
        tishineirong.text = "尊敬的:" + name + "用户\n您的送货地址为:" + dizhi.value.Trim() + "\n您的联系电话为:" +
                            tel.value.Trim() + "\n确定后是否提交订单？";
        tishineirong.text = tishineirong.text;
    }
}
