/*
 * Submits a wash order and starts payment. OnClick runs as a coroutine and checks the pickup time,
 * address, phone and payment choice. It then builds the order JSON with chuangjiandingdan from the
 * json and dd_count set by xuanze_wangcheng, and posts it as WashOrderDown. On success it saves
 * the address and phone to xyxx.xml, then either shows the success page for hdfk or hands off to
 * WXPay or AliPay. The payment buttons set zffs, and show_XML, sent when the page opens, resets
 * the choice and refills the inputs.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class tijiao_xx_order : MonoBehaviour {
    public int dd_count;
    public UILabel time;
    public UIInput address;
    /// <summary>
    /// OrderList JSON written by xuanze_wangcheng. Each entry carries the MSGID, msgcount and
    /// singeprice that chuangjiandingdan reads.
    /// </summary>
    public string json;
    public UIInput tel;
    public UILabel tishi;
    /// <summary>
    /// The button's own collider, disabled during submission so repeat clicks cannot start a second
    /// order.
    /// </summary>
    public BoxCollider ziji;
    public GameObject tijiao_ye;
    public GameObject chenggongye;
    /// <summary>
    /// Payment choice: hdfk, wxzf or zfbzf. Empty means none has been picked.
    /// </summary>
    public string zffs;
    string xyx_ordernumb;
    public UISprite hdfk;
    public UISprite zfbzf;
    public UISprite wxzf;
    /// <summary>
    /// Order total, read from the price label on each click and passed as the payment amount.
    /// </summary>
    float ddzj;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator OnClick()
    {
        ziji.enabled = false;
        // The price label must hold a plain number, or float.Parse throws here.
        ddzj = float.Parse(GameObject.Find("UI Root_xyxx_ordersure/jiage/price").GetComponent<UILabel>().text);
        Debug.Log(ddzj);
        // While the time label still contains the prompt word 选择, no pickup time has been chosen.
        if (!time.text.Contains("选择"))
        {
            // The address is checked after trimming. It is rejected if blank or longer than 60
            // characters.
            if (address.value.Trim() == string.Empty)
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "请填写地址";
                ziji.enabled = true;
            }
            else if (address.value.Trim().Length > 60)
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "地址长度应小于30字";
                ziji.enabled = true;
            }
            else
            {
                string phone = tel.value.Trim();
                // RegexValidate first requires exactly 11 characters, and the pattern then needs a
                // leading 0 or 1 followed by digits. So 10000000000 passes, and any 10-digit
                // number fails on length alone.
                bool dianhua = RegexValidate("^(1|[0-1][0-9]*)$", phone);
                if (dianhua)
                {
                    if (zffs != string.Empty)
                    {
                        // The order number is made once here. It goes into the posted JSON and is
                        // also the trade number for the payment call.
                        xyx_ordernumb = xyxorder_number();
                        string json_shuju = chuangjiandingdan(xyx_ordernumb);
                        dizhi url = new dizhi();
                        WWWForm form = new WWWForm();
                        form.AddField("Key", url.key_jiekou);
                        form.AddField("Type", "WashOrderDown");
                        Debug.Log(json_shuju);
                        form.AddField("Josn", json_shuju);
                        WWW wq = new WWW(url.jiekou, form);
                        // Execution resumes here once the request finishes, and the collider stays
                        // disabled meanwhile.
                        yield return wq;
                        Debug.Log(wq.text);
                        if (wq.error == null)
                        {
                            if (wq.text.Contains("200"))
                            {
                                ziji.enabled = true;
                                // createXml runs only when the file is missing, so UpdateXml has a
                                // file to write into.
                                if (!System.IO.File.Exists(Application.persistentDataPath + "/xyxx.xml"))
                                {
                                    createXml();
                                }
                                UpdateXml(address.value.Trim(), tel.value.Trim());
                                // hdfk needs no online payment, so the success page is shown at
                                // once. wxzf and zfbzf hand off to their payment calls instead.
                                if (zffs == "hdfk")
                                {
                                    chenggongye.SetActive(true);
                                    tijiao_ye.SetActive(false);
                                }
                                else if (zffs == "wxzf")
                                {
                                    WXPay(xyx_ordernumb);
                                }
                                else if (zffs == "zfbzf")
                                {
                                    AliPay("社区洗衣洗鞋", "洗衣洗鞋订单", xyx_ordernumb);
                                }
                                else
                                {
                                    tishi.gameObject.SetActive(true);
                                    tishi.text = "请选择支付方式";
                                }
                            }
                            else
                            {
                                tishi.gameObject.SetActive(true);
                                tishi.text = "网络错误，请检查网络";
                                ziji.enabled = true;
                            }
                        }
                        else
                        {
                            tishi.gameObject.SetActive(true);
                            tishi.text = "网络错误，请检查网络";
                            ziji.enabled = true;
                        }
                    }
                    else
                    {
                        tishi.gameObject.SetActive(true);
                        tishi.text = "请选择支付方式";
                        ziji.enabled = true;
                    }
                }
                else
                {
                    tishi.gameObject.SetActive(true);
                    tishi.text = "请填写正确的联系方式";
                    ziji.enabled = true;
                }
                // Re-enables the button after every branch under the address check, including
                // after the request has returned.
                ziji.enabled = true;
            }
        }
        else
        {
            ziji.enabled = true;
            tishi.gameObject.SetActive(true);
            tishi.text = "请选择取件时间";
        }
    }

    /// <summary>
    /// Passes the content, the amount ddzj, the order number, this object's name and the callback
    /// name OnAliPaySuccess to UnitySocial's AliPay. StopAllCoroutines first halts coroutines
    /// running on this component.
    /// </summary>
    void AliPay(string content,string shop_name,string dingdanhao)
    {
        StopAllCoroutines();
        UnitySocial.Instance.AliPay("YOUR_ALIPAY_PARTNER_ID", "YOUR_ALIPAY_PRIVATE_KEY", "seller@laundry.example", content, "洗衣洗鞋订单", ddzj, "http://m.laundry.example/wash.aspx", dingdanhao, name, "OnAliPaySuccess");
    }
    /// <summary>
    /// Named as the callback in the AliPay call. It swaps the submit page for the success page.
    /// </summary>
    void OnAliPaySuccess(string message)
    {
       chenggongye.SetActive(true);
       tijiao_ye.SetActive(false);
    }
    /// <summary>
    /// The amount is passed as a whole number of hundredths: ddzj 25.5 gives Math.Round(2550.0),
    /// which is 2550.
    /// </summary>
    void WXPay(string tradNO)
    {
        StopAllCoroutines();
        UnitySocial.Instance.WXPay("YOUR_WX_APP_ID", "YOUR_WX_MCH_ID", "YOUR_WX_API_KEY", "YOUR_WX_APP_SECRET", "洗衣洗鞋订单", "http://203.0.113.10:82/example/wash_result.aspx", (int)System.Math.Round(ddzj * 100), tradNO, name, "OnWXPaySuccess");
     }
    void OnWXPaySuccess(string message)
    {
        chenggongye.SetActive(true);
        tijiao_ye.SetActive(false);
    }
    /// <summary>
    /// Builds the order JSON. It writes header fields for the order number, item count, user name
    /// from Person_Msg, pickup time, region from diqu_xinxi, address, phone and payment status. It
    /// then writes an OrderList array and passes the whole text through uncode.
    /// </summary>
    string chuangjiandingdan(string ddh)
    {
        LitJson.JsonData main = LitJson.JsonMapper.ToObject(json);
        LitJson.JsonData msg = main["OrderList"];
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        LitJson.JsonWriter jw = new LitJson.JsonWriter(sb);
        jw.WriteObjectStart();
        jw.WritePropertyName("订单号");
        jw.Write(ddh);
        jw.WritePropertyName("商品数量");
        jw.Write(dd_count);
        diqu_xinxi diqu_xx = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
        Person_Msg xinxi = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        jw.WritePropertyName("用户名");
        jw.Write(xinxi.username);
        jw.WritePropertyName("取件时间");
        jw.Write(time.text);
        jw.WritePropertyName("省份");
        jw.Write(diqu_xx.sheng);
        jw.WritePropertyName("城市");
        jw.Write(diqu_xx.shi);
        jw.WritePropertyName("县区");
        jw.Write(diqu_xx.xian);
        jw.WritePropertyName("地址");
        string aa = address.value.Trim();
        // Straight double quotes in the address are replaced with a full-width quotation mark
        // before writing.
        aa = aa.Replace('"', '“');
        jw.Write(aa);
        jw.WritePropertyName("联系电话");
        jw.Write(tel.value.Trim());
        jw.WritePropertyName("支付状态");
        // Only hdfk is written as 货到付款, and any other choice is written as 未付款.
        if (zffs == "hdfk")
        {
            jw.Write("货到付款");
        }
        else
        {
            jw.Write("未付款");
        }
        jw.WritePropertyName("OrderList");
        jw.WriteArrayStart();
        for (int i = 0; i < msg.Count; i++)
        {
            // Lines with msgcount 0 are left out of the array.
            if (int.Parse(msg[i]["msgcount"].ToString().Trim()) == 0)
            {
                continue;
            }
            jw.WriteObjectStart();
            jw.WritePropertyName("订单号");
            jw.Write(ddh);
            jw.WritePropertyName("社区洗衣ID");
            jw.Write((string)msg[i]["MSGID"]);
            jw.WritePropertyName("单价");
            jw.Write((string)msg[i]["singeprice"]);
            jw.WritePropertyName("数量");
            // msgcount is cast to int because xuanze_wangcheng wrote it as a JSON number. MSGID
            // and singeprice were written as strings.
            jw.Write((int)msg[i]["msgcount"]);
            jw.WriteObjectEnd();
        }
        jw.WriteArrayEnd();
        jw.WriteObjectEnd();
        string a = uncode(sb.ToString());
        return a;
    }
    /// <summary>
    /// Overwrites the text of the address and tel children of xiyixie, and does nothing when the
    /// file is absent.
    /// </summary>
    void UpdateXml(string address, string tel)
    {
        string filePath = Application.persistentDataPath + "/xyxx.xml";
        if (System.IO.File.Exists(filePath))
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.Load(filePath);
            System.Xml.XmlNodeList list = xmldoc.SelectSingleNode("xiyixie").ChildNodes;
            // The cast to XmlElement expects every child of xiyixie to be an element, as createXml
            // writes them.
            foreach (System.Xml.XmlElement item in list)
            {
                if (item.Name == "address")
                {
                    item.InnerText = address;
                }
                else if (item.Name == "tel")
                {
                    item.InnerText = tel;
                }
            }
            xmldoc.Save(filePath);
        }
    }
    /// <summary>
    /// Writes an xiyixie root whose address and tel children each hold a single space. An existing
    /// file is left untouched.
    /// </summary>
    public void createXml()
    {
        string filePath = Application.persistentDataPath + "/xyxx.xml";
        if (!System.IO.File.Exists(filePath))
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            System.Xml.XmlElement xmlelem = xmldoc.CreateElement("xiyixie");
            System.Xml.XmlElement xmlelem1 = xmldoc.CreateElement("address");
            xmlelem1.InnerText = " ";
            System.Xml.XmlElement xmlelem2 = xmldoc.CreateElement("tel");
            xmlelem2.InnerText = " ";
            xmlelem.AppendChild(xmlelem1);
            xmlelem.AppendChild(xmlelem2);
            xmldoc.AppendChild(xmlelem);
            xmldoc.Save(filePath);
        }
    }
    /// <summary>
    /// Sent by xuanze_wangcheng when the submit page opens. It clears zffs so a payment method must
    /// be picked again, greys all three payment sprites, and fills the inputs from the saved file
    /// if it exists.
    /// </summary>
    void show_XML()
    {
        zffs = string.Empty;
        hdfk.color = new Color(150 / 255.0f, 150 / 255.0f, 150 / 255.0f);
        zfbzf.color = new Color(150 / 255.0f, 150 / 255.0f, 150 / 255.0f);
        wxzf.color = new Color(150 / 255.0f, 150 / 255.0f, 150 / 255.0f);
        string filePath = Application.persistentDataPath + "/xyxx.xml";
        if (System.IO.File.Exists(filePath))
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.Load(filePath);
            System.Xml.XmlNodeList list = xmldoc.SelectSingleNode("xiyixie").ChildNodes;
            foreach (System.Xml.XmlElement item in list)
            {
                if (item.Name == "address")
                {
                    address.value = item.InnerText;
                }
                else if (item.Name == "tel")
                {
                    tel.value = item.InnerText;
                }
            }
        }
    }

    /// <summary>
    /// Returns false for any input that is not exactly 11 characters after trimming, without
    /// running the pattern.
    /// </summary>
    bool RegexValidate(string regexString, string validateString)
    {
        if (validateString.Trim().Length == 11)
        {
            Regex regex = new Regex(regexString);
            return regex.IsMatch(validateString.Trim());
        }
        else
        {
            return false;
        }
    }
    string uncode(string str)
    {
        string outStr = string.Empty;
        Regex reg = new Regex(@"(?i)\\u([0-9a-f]{4})");
        outStr = reg.Replace(str, (m1) => ((char)System.Convert.ToInt32(m1.Groups[1].Value, 16)).ToString());
        return outStr;
    }
    /// <summary>
    /// The order number comes from GuidTo16String in uppercase. For zfbzf it is cut to its first 15
    /// characters.
    /// </summary>
    string xyxorder_number()
    {
        string shijian = GetGuid();
        string jiami = GuidTo16String();
        if (zffs == "zfbzf")
        {
            jiami = jiami.Substring(0, 15);
            jiami = jiami.ToUpper();
        }
        else
        {
            jiami = jiami.ToUpper();
        }
        return jiami;
    }
    /// <summary>
    /// Multiplies byte+1 over the 16 bytes of a new Guid in a long, where overflow wraps, then
    /// subtracts the current tick count. The result is formatted as 16 zero-padded lowercase hex
    /// digits, and a negative result prints in two's-complement form, so the length stays 16.
    /// </summary>
    string GuidTo16String()
    {
        long bb = 1;
        foreach (byte b in System.Guid.NewGuid().ToByteArray())
        {
            bb *= ((int)b + 1);
        }
        return string.Format("{0:x16}", bb - System.DateTime.Now.Ticks);
    }
    string GetGuid()
    {
        System.Guid g;
        g = new System.Guid();
        g = System.Guid.NewGuid();
        return g.ToString();
    }

}
