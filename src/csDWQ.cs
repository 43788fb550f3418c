/*
 * On click, requests the Android location through named callbacks. Success parses two numbers and
 * starts a geocoder request whose reply, if there is no error, is shown in xinxi; failure shows
 * the message there.
 */
using UnityEngine;
using System.Collections;
public class csdwq : MonoBehaviour {
	public UILabel xinxi;
	float jingdu=0f;
	float weidu=0f;
	void OnClick()
	{
		Start_AndroidGPS();
	}

    public void OnLocationSuccess(string message)
    {
        jingdu = 0.0f;
            weidu = 0.0f;
        message = message.Replace("Longitude=", string.Empty);
        message = message.Replace("Latitude=", string.Empty);
        string[] ss = System.Text.RegularExpressions.Regex.Split(message, "&", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        // Example: "Latitude=34.5&Longitude=113.8" becomes "34.5&113.8", giving weidu 34.5 and
        // jingdu 113.8.
        weidu = float.Parse(ss[0]);
        jingdu = float.Parse(ss[1]);

        StartCoroutine(jiazaidizhi(message));

    }
    public void OnLocationFailed(string message)
    {
        xinxi.text = message;
    }

    void Start_AndroidGPS()
    {
        jingdu = 0.0f;
        weidu = 0.0f;
        UnitySocial.Instance.GetLocationForAndroid(gameObject.name, "OnLocationSuccess", "OnLocationFailed");

    }
    IEnumerator jiazaidizhi(string msg)
	{
        // The location parameter is jingdu followed by weidu, separated by a comma.
        WWW wq = new WWW("http://api.map.baidu.com/geocoder?output=xml&location=" + jingdu + "," + weidu + "&key=YOUR_BAIDU_MAP_KEY");
		yield return wq;
		Debug.Log(wq.text);
		if (wq.error == null)
		{
			xinxi.text = "11" + wq.text;
        }
    }
}
