/*
 * Opens the address chooser and hides the cart list on tap; xianshi fills the labels and takes the
 * shown name from the logged-in Person_Msg, not from the name field.
 */
using UnityEngine;
using LitJson;

public class dk_gwcxz : MonoBehaviour {
    public GameObject gwclist;
    public GameObject addresschoice;
    public string name;
    public string tel;
    public string address;
    public string beizhu;
    public UILabel u_name;
    public UILabel u_tel;
    public UILabel u_address;
    public UILabel xs_lavle;
	void OnClick()
    {
        addresschoice.SetActive(true);

        // A phone label with five or fewer trimmed characters counts as no details yet, so the
        // confirm button is told to run chushihua.
        if (u_tel.text.Trim().Length > 5)
        {
        }
        else {
            GameObject.Find("Button_sure").SendMessage("chushihua"); 
        }
        gwclist.SetActive(false);
	}

    //设置布局属性
    void xianshi() {
        u_address.text = "收货地址：" + address;
        Person_Msg c = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        u_name.text = c.username;
        u_tel.text = tel;
        xs_lavle.text = "收件人：";
    }
}
