/*
 * Opens the send-parcel page with its fields reset when Person_Msg reports a login; otherwise it
 * shows a login hint.
 */
using UnityEngine;

public class open_jijian : MonoBehaviour
{
    public GameObject jijian_ye;
    public GameObject kuaidi_zhuye;

    public UILabel sheshixina;
    public UILabel xiangxixi;
    public UIInput zhongliang;
    public UILabel dlts_tishi;
    
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    void OnClick()
    {
        Person_Msg ddd_ddd = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        if (ddd_ddd.shifoudenglu)
        {
            jijian_ye.SetActive(true);
            // Re-enables the submit button's collider and resets the detail labels and the weight
            // to "0.5". It then sends OnClick to Button_jifu to restore the default payment
            // choice.
            BoxCollider ss = GameObject.Find("Button_tijiao").GetComponent<BoxCollider>();
            ss.enabled = true;
            sheshixina.text = "添加信息";
            xiangxixi.text = string.Empty;
            zhongliang.value = 0.5f.ToString();
            GameObject.Find("Button_jifu").SendMessage("OnClick");
            kuaidi_zhuye.SetActive(false);
        }
        else 
        {
            dlts_tishi.gameObject.SetActive(true);
            dlts_tishi.text = "请先到个人中心注册或登录";
        }
    }
}
