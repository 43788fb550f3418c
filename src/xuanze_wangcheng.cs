/*
 * Closes the item list and opens the submit page. Update greys the done button while aaaa is empty
 * and turns it green otherwise. OnClick, when aaaa has text, collects each active xyx_to_sure
 * under UI Root_sqxd with a count above zero into an OrderList JSON. It hands that JSON and the
 * total count to tijiao_xx_order, then asks it to run show_XML.
 */
using UnityEngine;
using System.Text;

public class xuanze_wangcheng : MonoBehaviour {
    string json;
    public UILabel aaaa;
    public UIButton wangxhe;
    public GameObject gwl_list;
    public GameObject list_ye;
    public GameObject tijiaoye;
    public UILabel zongjia;
    public UILabel zj_xs;
    public UILabel zs_count;

	void Start () {
	
	}
	
	void Update () {
        if (aaaa.text.Trim()==string.Empty)
        {
            wangxhe.defaultColor = Color.grey;
        }
        else
        {
           wangxhe.defaultColor = Color.green; 
        }
	}
    void OnClick()
    {
        if (aaaa.text.Trim()==string.Empty)
        {
            
        }
        else
        {
            gwl_list.SetActive(false);
            StringBuilder sb = new StringBuilder();
            LitJson.JsonWriter jw = new LitJson.JsonWriter(sb);
            jw.WriteObjectStart();
            jw.WritePropertyName("OrderList");
            jw.WriteArrayStart();
            // GetComponentsInChildren without includeInactive skips items on inactive objects.
            xyx_to_sure[] bb = GameObject.Find("UI Root_sqxd").GetComponentsInChildren<xyx_to_sure>();
            foreach (xyx_to_sure cc in bb)
            {
                if (cc.count > 0)
                {
                    jw.WriteObjectStart();
                    jw.WritePropertyName("MSG_Name");
                    jw.Write(cc.sp_name);
                    jw.WritePropertyName("MSGID");
                    jw.Write(cc.sp_id);
                    jw.WritePropertyName("msgcount");
                    jw.Write(cc.count);
                    jw.WritePropertyName("singeprice");
                    jw.Write(cc.sing_price);
                    jw.WritePropertyName("wutiname");
                    Debug.Log(cc.transform.parent.name);
                    // The parent is the item object, so a name such as 水洗3 goes out as wutiname.
                    jw.Write(cc.transform.parent.name);
                    jw.WriteObjectEnd();
                }
            }
            jw.WriteArrayEnd();
            jw.WriteObjectEnd();
            json = sb.ToString();
            Debug.Log(json);
            // GameObject.Find only returns active objects, so tijiao_Button must be active once
            // tijiaoye is shown.
            tijiaoye.SetActive(true);
            tijiao_xx_order aa = GameObject.Find("tijiao_Button").GetComponent<tijiao_xx_order>();
            aa.json = json;
            zj_xs.text = zongjia.text;
            aa.dd_count = int.Parse(zs_count.text.Trim());
            list_ye.SetActive(false);
            GameObject.Find("tijiao_Button").SendMessage("show_XML");
        }
    }
}
