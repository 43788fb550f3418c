/*
 * Drives a demo screen for the UnitySocial bridge. Start hides the three login labels and asks for
 * the device location. Each public button method then forwards a request to UnitySocial.Instance,
 * together with this object's name and the name of a method here that should receive the reply.
 * The matching On... methods take the reply string and show it in a label, an alert, or both. The
 * string passed at each call must stay equal to the receiving method's name, so renaming only one
 * side cuts the link.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DemoScripts : MonoBehaviour {
    //声明全开发人员变量
    public Text QQloginText;
    public RawImage image;
    public Text WBLoginText;
    public Text WXLoginText;
    public Text Location;
    // Use this for initialization
    void Start() {
        //禁用单前的物体
        QQloginText.gameObject.SetActive(false);
        //禁用单前的物体
        WBLoginText.gameObject.SetActive(false);
        //禁用单前物体
        WXLoginText.gameObject.SetActive(false);
        //获取定为
        UnitySocial.Instance.GetLocationForAndroid(this.gameObject.name, "OnLocationSuccess", "OnLocationFailed");
    }

    public void OnLocationSuccess(string message)
    {
        Location.text = message;
    }

    public void OnLocationFailed(string message)
    {
        // The failure reply string is discarded, and only a fixed text is shown.
        Location.text = "location get failed";
    }

    public void GetDeviceToken(string message)
    {
        //添加验证消息
        UnitySocial.Instance.AlertView("RID", message, "OK");
    }

    public void RegistNotifycation()
    {
        // UnitySocial polls for a push id and hands it back with SendMessage to the object found
        // under this name, so GetDeviceToken must remain a public method taking one string.
        UnitySocial.Instance.RegistNotifyCation(this.gameObject.name, "GetDeviceToken");       
    }

    public void QQLogin()
    {
        UnitySocial.Instance.QQLogin("YOUR_QQ_APP_ID", this.gameObject.name, "OnQQLoginSuccess");
    }

    public void OnQQLoginSuccess(string message)
    {
        QQloginText.gameObject.SetActive(true);
        QQloginText.text = "LoginSuccess:" + message;
        UnitySocial.Instance.AlertView("LoginSuccess",message, "OK");
    }

    public void WBLogin()
    {
        UnitySocial.Instance.WBLogin("YOUR_WB_APP_KEY", this.gameObject.name, "OnWBLoginSuccess");
    }

    public void OnWBLoginSuccess(string message)
    {
        WBLoginText.gameObject.SetActive(true);
        WBLoginText.text = "LoginSuccess:" + message;
        UnitySocial.Instance.AlertView("LoginSuccess", message, "OK");
    }


    public void WXLogin()
    {
        UnitySocial.Instance.WXLogin("YOUR_WX_APP_ID","YOUR_WX_APP_SECRET", this.gameObject.name, "OnWXLoginSuccess");
    }

    public void OnWXLoginSuccess(string message)
    {
        WXLoginText.gameObject.SetActive(true);
        WXLoginText.text = "LoginSuccess:" + message;
        UnitySocial.Instance.AlertView("LoginSuccess", message, "OK");
    }

    public void WXPay()
    {
        // The price goes across as the int 1, while AliPay below passes the float 0.01. The trade
        // number is a fresh Guid with its dashes removed, which leaves 32 hex characters.
        UnitySocial.Instance.WXPay("YOUR_WX_APP_ID", "YOUR_WX_MCH_ID", "YOUR_WX_PARTNER_KEY", "YOUR_WX_APP_SECRET", "测试", "http://wxpay.weixin.qq.com/pub_v2/pay/notify.v2.php", 1, System.Guid.NewGuid().ToString().Replace("-", string.Empty), this.gameObject.name, "OnWXPaySuccess");
    }

    public void OnWXPaySuccess(string message)
    {
        UnitySocial.Instance.AlertView("PaySuccess", message, "OK");
    }

    public void AliPay()
    {
        UnitySocial.Instance.AliPay("YOUR_ALIPAY_PARTNER_ID", "YOUR_ALIPAY_PRIVATE_KEY", "seller@shop.example", "测试", "一分钱的测试", 0.01f, "http://www.xxx.com", getAliTradeNo(), this.gameObject.name, "OnAliPaySuccess");
    }

    public string getAliTradeNo()
    {
        string gameNo=string.Empty;
        for (int i=0;i<15;i++)
        {
            // Random.Range with int arguments excludes its upper bound, so each of the 15
            // characters is a digit from 0 to 8.
            int num=UnityEngine.Random.Range(0, 9);
            gameNo=gameNo+num;
        }
        return gameNo;
    }

    public void OnAliPaySuccess(string message)
    {
        UnitySocial.Instance.AlertView("PaySuccess", message, "OK");
    }

    public void TakePhoto()
    {
        UnitySocial.Instance.TakePhoto((t) =>
        {
            image.texture = t;
        });        
    }
   
}
