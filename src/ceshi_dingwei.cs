/*
 * On click, reads one GPS fix through Unity's location service and shows the coordinates in a
 * label. It then asks a geocoder web service about that location and shows the raw reply in a
 * second label. StartGPS handles the disabled-by-user case, a 20-second startup wait and failure,
 * writing the reason into gps_info. On success it hands off to jiazaiweizhi.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class ceshi_dingwei:MonoBehaviour {

    public string gps_info;
    public UILabel aaasfsafa;
    private float zuobiao_jingdu;
    private float zuobiao_weidu;
    public UILabel cianshi;
    //判断闪烁，1号代表用户发送短信验证码，2号代表用户登录
    public int flash_num = 1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnClick(){
        StartCoroutine(StartGPS());
    }
    IEnumerator StartGPS(){
        if(!Input.location.isEnabledByUser){
            gps_info="isEnabledByUser value is:"+Input.location.isEnabledByUser.ToString()+" Please turn on the GPS";
            yield break;
        }

         // Desired accuracy and update distance are both 10 metres, and the service is stopped
         // again as soon as one reading is taken.
         Input.location.Start(10f, 10f);

        int maxWait = 20;
        while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)  
        {
            yield return new WaitForSeconds(1);  
            maxWait--;
        }

       // Times out only when the wait ran out while still initializing.
       if (maxWait < 1 && Input.location.status == LocationServiceStatus.Initializing)
        {
           Input.location.Stop();
           gps_info = "Init GPS service time out";  
            yield break;  
        }

       if (Input.location.status == LocationServiceStatus.Failed)  
        {  
            Input.location.Stop();
            gps_info = "Unable to determine device location";  
            yield break;  
        }  

            zuobiao_jingdu=Input.location.lastData.latitude;
            zuobiao_weidu=Input.location.lastData.longitude;
            Input.location.Stop();
           
            

            // StartCoroutine runs jiazaiweizhi up to its first yield at once, so the constants
            // added there are already in both fields when the label below is set.
            StartCoroutine(jiazaiweizhi());
              
            aaasfsafa.text = zuobiao_jingdu + ","+ zuobiao_weidu;
        yield return new WaitForSeconds(10);
    }
    IEnumerator jiazaiweizhi(){
        zuobiao_jingdu = zuobiao_jingdu + 0.004178742f;
        zuobiao_weidu = zuobiao_weidu + 0.01256056f;
        WWW wq=new WWW("http://api.map.baidu.com/geocoder/v2/?ak=YOUR_BAIDU_MAP_AK&location="+zuobiao_jingdu+","+zuobiao_weidu+"&output=json&pois=0&qq-pf-to=pcqq.c2c");
        yield return wq;
        if(wq.error==null){
            //地址解析完成

            cianshi.text = wq.text;
            }
    }
}
