/*
 * Bridges Unity code to methods on the current Android activity. Each public call looks up
 * UnityPlayer.currentActivity through AndroidJavaClass and invokes a Java method by name with the
 * caller's arguments. Replies are addressed by the GameObject name and method name the caller
 * supplies. TakePhoto instead stores a delegate, names this object's own OnTakePhoto, and turns
 * the returned path into a texture. Instance lazily creates one persistent GameObject holding the
 * component, so the coroutines started here outlive scene loads.
 */
using UnityEngine;
using System.Collections;
using System;

public class UnitySocial : MonoBehaviour
{
    public UnitySocial() {}
    private Action<Texture> onTakePhoto;

    /// <summary>
    /// Set only by the Instance getter, so a UnitySocial added to a scene by hand is not picked up
    /// here.
    /// </summary>
    private static UnitySocial instance = null;
    public static UnitySocial Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("UnitySocial");
                // DontDestroyOnLoad keeps the object across scene changes, so later calls and
                // running coroutines share the same instance.
                DontDestroyOnLoad(go);
                instance = go.AddComponent<UnitySocial>();
            }

            return instance;
        }
    }

    public void QQLogin(string appId, string hanlderName, string loginSuccessCallBack)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("qqLogin", appId, hanlderName, loginSuccessCallBack);
    }
        
   
    public void WBLogin(string appId,string hanlderName, string loginSuccessCallBack)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("wbLogin",appId ,hanlderName, loginSuccessCallBack);
    }

   
    public void WXLogin(string appId,string secret ,string hanlderName, string loginSuccessCallBack)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("wxLogin", appId,secret, hanlderName, loginSuccessCallBack);
    }

    public void WXPay(string appId, string shopId, string partnerid, string sec,string payTitle,string notifyUrl,int price,string tradeNo, string hanlderName, string paySuccessCallBack)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // AndroidJavaObject.Call builds the Java signature from the C# argument types. Price
        // therefore arrives as an int here and as a float in aliPay, and the Java methods must
        // accept those types.
        jo.Call("wxPay", appId, shopId, partnerid,sec, payTitle, notifyUrl, price, tradeNo, hanlderName, paySuccessCallBack);
    }

    public void AlertView(string title,string message,string button)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("AlertView", title,message,button);
    }

    public void AliPay(string partnerid,string privateKey,string seller,string payTitle,string payDescription,float price,string notifyUrl,string tradeNo,string hanlderName, string paySuccessCallBack)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("aliPay", partnerid, privateKey,seller, payTitle, payDescription, price, notifyUrl, tradeNo,hanlderName, paySuccessCallBack);
    }

    public void TakePhoto( Action<Texture> onTakePhoto)
    {
        // Only the latest delegate is kept, so a second TakePhoto before the first reply replaces
        // the earlier callback.
        this.onTakePhoto = onTakePhoto;

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The native side replies to this object's own name with the OnTakePhoto method.
        jo.Call("takePhoto", this.gameObject.name, "OnTakePhoto");
    }

    public void RegistNotifyCation(string handler,string method)
    {
        StartCoroutine(getAndroidPushId(handler,method));
    }

    IEnumerator getAndroidPushId(string handler,string method)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // Polls once per second until getPushId returns something other than an empty string, then
        // fetches it again and delivers it with SendMessage. DontRequireReceiver means no error is
        // raised if the named method is absent.
        while (jo.Call<string>("getPushId")==string.Empty)
        {
            yield return new WaitForSeconds(1);
        }

        GameObject.Find(handler).SendMessage(method, jo.Call<string>("getPushId"), SendMessageOptions.DontRequireReceiver);
    }

    public void OnTakePhoto(string message)
    {
		StartCoroutine(DownLoadImage(message));
    }

    IEnumerator DownLoadImage(string path)
    {
		// The reply string is treated as a local file path and read through WWW by prefixing the
		// file scheme.
		string paths="file://"+path;
		Debug.Log (paths);
		WWW www =new WWW(paths);
		yield return www;
        if (www.isDone)
        {
            // The delegate fires only when the load reports no error, whether that error is null
            // or empty; on failure nothing is called.
            if (www.error == string.Empty || www.error == null)
            {
                if (onTakePhoto != null)
                {
                    onTakePhoto(www.texture);
                }
            }
        }
    }
    public bool IsWXInstalled(string appid)
    {
        return true;
    }

    public bool IsWBInstalled()
    {
        return true;
    }

    public bool IsQQInstalled()
    {
        return true;
    }

    public void GetLocationForAndroid(string handler,string success,string failed)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("getLocation", handler, success, failed);
    }
}
