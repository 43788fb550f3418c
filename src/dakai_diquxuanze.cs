/*
 * Opens the region picker from the main page. On click it stops this component's coroutines and
 * shows the picker. It sets "zhujiemian" as the marker on the province back button and on the city
 * step, sends jiza_sheng to jiazai_sheng, and finally hides the main page.
 */
using UnityEngine;
using LitJson;
using System.Xml.Serialization;

public class dakai_diquxuanze : MonoBehaviour {
    public GameObject diquxuanze;//地区选择
    public GameObject zhujiemian;//招聘-求职
    public int jishu;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            jishu++;
        }
	}
    void OnClick()
    {
        StopAllCoroutines();
        diquxuanze.SetActive(true);
        // GameObject.Find skips inactive objects, so activating the picker first matters if these
        // objects sit under it.
        fanhui_xuanze fh = GameObject.Find("sheng_return").GetComponent<fanhui_xuanze>();
        fh. panduanzifu = "zhujiemian";
        sheng_shi shen = GameObject.Find("dao_xuanshi").GetComponent<sheng_shi>();
        shen.panduan_tiaozhuan = "zhujiemian";
        GameObject.Find("jiazai_sheng").SendMessage("jiza_sheng");   
        
        zhujiemian.SetActive(false);
    }
    void tuichu()
    {
    }
}
