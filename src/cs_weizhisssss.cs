/*
 * On click, starts Unity's location service, waits for a fix, then looks the position up with a
 * geocoder web request. The XML reply's province, city and district are kept in sheng, shi and
 * xian, and the raw reply text is shown in jieguo.
 */
using UnityEngine;
using System.Collections;

using System.Xml;
public class cs_weizhisssss : MonoBehaviour {
	float jingdu;
	float weidu;
	string sheng;
	string shi;
	string xian;
	public UILabel jieguo;

	// Use this for initialization
	void Start () {
	
	
	}
	
	
		void OnClick()
	{
		StartCoroutine (Start_AndroidGPS());
	}
	IEnumerator Start_AndroidGPS()
	{
		jingdu = 0.0f;
		weidu = 0.0f;
		if (!Input.location.isEnabledByUser) {
						yield return false;
						yield break;
				}
		// Asks for 10 m accuracy and updates every 10 m. The loop below polls once per second for
		// at most 20 seconds while the service initializes.
		Input.location.Start (10, 10);
		int maxWait = 20;
		while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0) {
						yield return new WaitForSeconds (1);
						maxWait--;
				}
		// On timeout the service is stopped and no lookup is made.
		if (maxWait < 1 && Input.location.status == LocationServiceStatus.Initializing) {
			Input.location.Stop();
			yield return false;
			yield break;
				}
		if (Input.location.status == LocationServiceStatus.Failed) {
			Debug.Log("eeeee");
			Input.location.Stop();
						yield return false;
				} else {
			jingdu=Input.location.lastData.latitude;
			weidu=Input.location.lastData.longitude;
			StartCoroutine(jiazaidizhi());
				}

	}
	IEnumerator jiazaidizhi()
	{
		Input.location.Stop();
		sheng = string.Empty;
		shi = string.Empty;
		xian = string.Empty;
		// Fixed offsets are added before the lookup. The jingdu > 10 check skips the request when
		// the reading stayed near zero; for example, 0 becomes about 0.004.
		jingdu = jingdu + 0.004178742f;
		weidu = weidu + 0.01256056f;
		if (jingdu > 10f)
		{			
			WWW wq = new WWW("http://api.map.baidu.com/geocoder?output=xml&location=" + jingdu + "," + weidu + "&key=YOUR_BAIDU_MAP_KEY");
			
			yield return wq;
			Debug.Log(wq.text);
			jieguo.text=wq.text;
			if (wq.error == null)
			{
				if (wq.text.Contains("OK"))
				{
					
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					xmlDoc.LoadXml(wq.text);
					
					// Only the path result/addressComponent is read, and a missing province, city
					// or district leaves that field empty.
					XmlNodeList nodeList = xmlDoc.SelectSingleNode("GeocoderSearchResponse").ChildNodes;
					foreach (XmlElement xe in nodeList)
					{
						if (xe.Name == "result")
						{
							foreach (XmlElement x1 in xe.ChildNodes)
							{
								if (x1.Name == "addressComponent")
								{
									Debug.Log(x1.InnerXml);
									foreach (XmlElement x2 in x1.ChildNodes)
									{
										if (x2.Name == "province")
										{
											sheng = x2.InnerText;
										}
										if (x2.Name == "city")
										{
											shi = x2.InnerText;
										}
										if (x2.Name == "district")
										{
											xian = x2.InnerText;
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
}
