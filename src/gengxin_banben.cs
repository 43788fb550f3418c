/*
 * At startup it checks connectivity and then runs two network steps. The first is an XML version
 * check that shows or hides the gengxin panel and hands the download path to the dakai_gengxin
 * button. The second reverse-geocodes coordinates read from Person_Msg into sheng, shi and xian.
 * It compares xian with the xian of the diqu_xinxi component and shows xgdz with a prompt naming
 * the new district when they differ. Start_IOSGPS is a separate route that reads coordinates from
 * the iPhone location service and then runs the same geocode.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class gengxin_banben : MonoBehaviour
{

    public GameObject gengxin;
    public dakai_gengxin BUtton_gengxin; //打开更新网站
    public UILabel gengxin_xinxi;
    public UILabel wangl_tishi;
    /// <summary>
    /// These coordinates come from Person_Msg or from the location service; jingdu goes first and
    /// weidu second in the geocoder's location parameter.
    /// </summary>
    private float jingdu = 0;
    private float weidu = 0;
    /// <summary>
    /// jiazaidizhi fills these names and clears them at the start of each run, so they stay empty
    /// when the request fails or the reply has no addressComponent.
    /// </summary>
    public string sheng = string.Empty;
    public string shi = string.Empty;
    public string xian = string.Empty;

    public GameObject xgdz;


    private int flash_num = 1;
	// Use this for initialization
    IEnumerator Start()
    {

        #region 原始网络判断部分

        // With no connectivity only the warning label is shown; neither the version check nor the
        // geocode runs.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            wangl_tishi.gameObject.SetActive(true);
            wangl_tishi.text = "当前网络不可用，请检查网络";

            Debug.Log("wangluocuowu");
        }
        else
        {

            // panduan runs as its own coroutine, so Start goes on without waiting for the version
            // check to finish.
            StartCoroutine(panduan()); //检查版本更新

            yield return new WaitForSeconds(0.1f);

            // Person_Msg must sit on an active object named panduandenglu, or Find returns null
            // and GetComponent throws.
            Person_Msg location = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
            jingdu = location.jingdu;
            weidu = location.weidu;

            // A 0,0 location gets one extra half-second wait, and the values are read again after it.
            if (jingdu == 0 && weidu == 0)
            {
                yield return new WaitForSeconds(0.5f);
                jingdu = location.jingdu;
                weidu = location.weidu;
            }
            // This runs even if both coordinates are still zero; jiazaidizhi then skips the
            // request because jingdu is not above 5.
            StartCoroutine(jiazaidizhi());

        }
        #endregion
    }


    /// <summary>
    /// Fetches the update XML from dizhi.gengxin_jiekou and reads the banben, xinxi, daxiao and
    /// lujing children of the gengxin root.
    /// </summary>
    IEnumerator panduan()
    {

        string Version = string.Empty;
        string xinxi = string.Empty;
        string daxiao = string.Empty;
        string lujing = string.Empty;
        dizhi url = new dizhi();
        WWW wq = new WWW(url.gengxin_jiekou);

        yield return wq;

        // On a request error nothing is changed, so gengxin keeps whatever active state the scene
        // gave it.
        if (wq.error == null)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null XmlResolver stops the parser from fetching external DTDs or entities named in
            // the response.
            xmlDoc.XmlResolver = null;
            string shuju = wq.text;
            xmlDoc.LoadXml(shuju);
            // A reply without a gengxin root makes SelectSingleNode return null, and ChildNodes
            // then throws. The foreach casts each child to XmlElement, so a text or comment node
            // directly under the root also throws.
            XmlNodeList nodeList = xmlDoc.SelectSingleNode("gengxin").ChildNodes;
            foreach (XmlElement xe in nodeList)
            {
                if (xe.Name == "banben")
                {
                    // Only banben is trimmed; the other values are used as they appear.
                    Version = xe.InnerText.Trim();
                }
                if (xe.Name == "xinxi")
                {
                    xinxi = xe.InnerText;
                }
                if (xe.Name == "daxiao")
                {
                    daxiao = xe.InnerText;
                }
                if (xe.Name == "lujing")
                {
                    lujing = xe.InnerText;
                }
            }

            // This is an exact match: any other value hides nothing and shows the update panel.
            // That includes an empty one when banben is missing; for example "2.1", "2.0.1" or ""
            // all show it.
            if (Version == "2.0")
            {
                gengxin.SetActive(false);
            }
            else

            {
                gengxin.SetActive(true);
                gengxin_xinxi.text = xinxi;
                // The download path is stored on the button component, which opens it on click.
                BUtton_gengxin.gengxin_url = lujing;

            }
        }

    }
    /// <summary>
    /// Starts iPhone location updates and polls once per second while the service is initializing,
    /// at most 20 times. It stops on timeout or failure; otherwise it reads the last location and
    /// geocodes it.
    /// </summary>
    IEnumerator Start_IOSGPS()
    {
        jingdu = 0;
        weidu = 0;
        iPhoneSettings.StartLocationServiceUpdates(); //开启GPS
        // Example: if the service is still initializing after 20 one-second waits, maxWait reaches
        // 0 and the timeout branch ends the coroutine.
        int maxWait = 20;
        while (iPhoneSettings.locationServiceStatus == LocationServiceStatus.Initializing && maxWait > 0)
        {
            yield return new WaitForSeconds(1);
            maxWait--;
        }

        if (maxWait < 1 && iPhoneSettings.locationServiceStatus == LocationServiceStatus.Initializing)
        {
            print("Timed out");
            yield break;
        }

        if (iPhoneSettings.locationServiceStatus == LocationServiceStatus.Failed)
        {
            print("User denied access to device location");
            yield break;
        }

        // latitude is stored in jingdu and longitude in weidu.
        jingdu = iPhoneInput.lastLocation.latitude;

        weidu = iPhoneInput.lastLocation.longitude;
        // If either coordinate is exactly 0 nothing more happens; otherwise the geocode runs.
        if (jingdu == 0 || weidu == 0)
        { }
        else
        {

            StartCoroutine(jiazaidizhi());
        }
    }

    /// <summary>
    /// Reverse-geocodes jingdu,weidu through the geocoder endpoint. It walks
    /// GeocoderSearchResponse, then result, then addressComponent to collect province, city and
    /// district. It then decides whether to offer switching to the new district.
    /// </summary>
    IEnumerator jiazaidizhi()
    {
        sheng = string.Empty;
        shi = string.Empty;
        xian = string.Empty;
        // The request is made only when jingdu is above 5, so zero coordinates skip it and leave
        // sheng, shi and xian empty.
        if (jingdu > 5)
        {

            WWW wq = new WWW("http://api.map.baidu.com/geocoder?output=xml&location=" + jingdu + "," + weidu + "&key=YOUR_BAIDU_MAP_KEY");
            yield return wq;
            Debug.Log(wq.text);
            if (wq.error == null)
            {
                // This is a substring test over the whole response body, not a read of a status
                // element.
                if (wq.text.Contains("OK"))
                {

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(wq.text);
                    // Each child of the root, of result and of addressComponent is cast to
                    // XmlElement, so a non-element node at any of those levels throws.
                    XmlNodeList nodeList = xmlDoc.SelectSingleNode("GeocoderSearchResponse").ChildNodes;
                    foreach (XmlElement xe in nodeList)
                    {
                        if (xe.Name == "result")
                        {
                            foreach (XmlElement xe1 in xe.ChildNodes)
                            {
                                if (xe1.Name == "addressComponent")
                                {
                                    Debug.Log(xe1.InnerXml);
                                    foreach (XmlElement xe2 in xe1.ChildNodes)
                                    {
                                        if (xe2.Name == "province")
                                        {
                                            sheng = xe2.InnerText;
                                        }
                                        if (xe2.Name == "city")
                                        {
                                            shi = xe2.InnerText;
                                        }
                                        if (xe2.Name == "district")
                                        {
                                            xian = xe2.InnerText;
                                        }
                                    }
                                }
                            }

                        }

                    }

                    // This is looked up only after parsing; quanjudizhi_xinxi must be active, or
                    // GetComponent on the null result throws.
                    diqu_xinxi diqu = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();



                    yield return new WaitForSeconds(0.1f);
                    // The same non-empty district gives no prompt; otherwise a non-blank fetched
                    // district shows xgdz. Example: stored 魏都区 and fetched 魏都区 gives nothing;
                    // stored empty and fetched 魏都区 gives the prompt; a blank fetched value gives
                    // nothing.
                    if ((diqu.xian == xian) && (diqu.xian != string.Empty && diqu.xian != null))
                    {
                    }
                    else if (xian.Trim() != string.Empty && xian.Trim() != null)
                    {
                        Debug.Log(xian);
                        xgdz.SetActive(true);
                        // xgdz is activated on the line above so that Find, which only returns
                        // active objects, can reach the tsldz label.
                        UILabel ts_xs = GameObject.Find("tsldz").GetComponent<UILabel>();
                        ts_xs.text = "您所在的地址已发生变化，是否切换到" + xian;
                    }



                }
            }


        }



    }
}
