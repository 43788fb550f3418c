/*
 * Gets the device position on click and looks up its address. StartGPS checks that the user has
 * allowed location, starts the service and polls once a second for up to 20 seconds. On success it
 * stores the coordinates, stops the service and starts jiazaidizhi. That coroutine shifts the
 * coordinates by fixed offsets, requests XML from a map geocoder web service, and logs the
 * province, city and district it finds. Status text for each outcome is written to gps_info.
 */
using System.Collections;
using UnityEngine;
using System.Xml;
using LitJson;
using System.Collections.Generic;

public class guoqudizhi_zy : MonoBehaviour {
    public UILabel xinxi;
    public UILabel j;
    public UILabel w;
    /// <summary>
    /// ***地址
    /// </summary>
   public float jingdu = 0.0f;
   public float weidu=0.0f;
   public string gps_info = string.Empty;
   public int flash_num = 1;
    // Use this for initialization
	void Start () {
	  
	}
    void OnClick()
    {
        // Each click starts a new StartGPS coroutine; an earlier one still running is not stopped.
        StartCoroutine(StartGPS());
    }

    void StopGPS()
    {
        Input.location.Stop();
    }
    IEnumerator StartGPS()
    {
        // Both values are zeroed first, so a failed attempt leaves 0 rather than an earlier
        // reading.
        jingdu = 0.0f;
        weidu = 0.0f;
		// When location is turned off, only gps_info is set and the coroutine ends without
		// starting the service.
		if (!Input.location.isEnabledByUser)
		{
			gps_info = "isEnabledByUser value is:" + Input.location.isEnabledByUser+" Please turn on the GPS";
			yield break;
		}
		// Desired accuracy and update distance in metres, in the order Unity's
		// LocationService.Start takes them.
		Input.location.Start(10.0f, 10.0f);
		int maxWait = 20;
		// maxWait counts down seconds: starting at 20, the loop waits at most about 20 seconds
		// while the status is still Initializing.
		while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)
		{
			yield return new WaitForSeconds(1);
			maxWait--;
		}
		// Timeout case: maxWait ran out while the service was still initializing, so the service
		// is stopped and nothing is read.
		if (maxWait < 1 && Input.location.status == LocationServiceStatus.Initializing)
		{
			StopGPS();
			gps_info = "Init GPS service time out";
			yield break;
		}

		if (Input.location.status == LocationServiceStatus.Failed)
		{
			StopGPS();
			gps_info = "Unable to determine device location";
            Debug.Log("eeeee");
			yield break;
			
		}
		else
		{
			// Any status other than Failed reaches here. The last fix is read once and the service
			// is stopped right after, giving one reading per click.
			gps_info = "N:" + Input.location.lastData.latitude + " E:" + Input.location.lastData.longitude;
			gps_info=gps_info + " Time:" + Input.location.lastData.timestamp;
            // jingdu receives the latitude and weidu the longitude, and jiazaidizhi sends them in
            // that order.
            jingdu = Input.location.lastData.latitude;
            weidu = Input.location.lastData.longitude;
            StopGPS();
            StartCoroutine(jiazaidizhi());
		}
		yield return new WaitForSeconds(100.0f);	
    }
    IEnumerator jiazaidizhi()
    {
        // Fixed offsets are added to both values before the request is built. Because StartGPS
        // zeroes them first, the offsets are never added twice to the same reading.
        jingdu = jingdu + 0.004178742f;
        weidu = weidu + 0.01256056f;
        WWW wq = new WWW("http://api.map.baidu.com/geocoder?output=xml&location=" + jingdu + "," + weidu + "&key=YOUR_BAIDU_MAP_KEY");
        yield return wq;
        Debug.Log(wq.text);
        // Only a transport error is checked; the body must also contain "OK" before it is parsed.
        if (wq.error == null)
        {
            if (wq.text.Contains("OK"))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With a null XmlResolver, the loaded response resolves no external resources.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(wq.text);
                // Walks GeocoderSearchResponse, then result, then addressComponent, and logs each
                // of province, city and district it meets. SelectSingleNode returns null if the
                // root element has a different name.
                XmlNodeList nodeList = xmlDoc.SelectSingleNode("GeocoderSearchResponse").ChildNodes;
                Debug.Log("aaa");
                foreach (XmlElement xe in nodeList)
                {
                    if (xe.Name == "result")
                    {
                        Debug.Log("bbb");
                        foreach (XmlElement x1 in xe.ChildNodes)
                        {
                            if (x1.Name == "addressComponent")
                            {
                                Debug.Log(x1.InnerXml);
                                foreach (XmlElement x2 in x1.ChildNodes)
                                {
                                    if (x2.Name == "province")
                                    {
                                        Debug.Log("province :" + x2.InnerText);
                                    }

                                    if (x2.Name == "city")
                                    {
                                        Debug.Log("city :" + x2.InnerText);
                                    }

                                    if (x2.Name == "district")
                                    {
                                        Debug.Log("district :" + x2.InnerText);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
