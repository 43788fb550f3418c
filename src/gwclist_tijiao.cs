/*
 * Submits a checkout. OnClick checks the contact details from dk_gwcxz and the payment choice,
 * builds the order JSON with chuanjiandd and posts it as ShopOrderDown. It then starts WeChat or
 * Alipay payment, or shows the success page for cash on delivery. chuanjiandd also sets
 * order_totleprice, which the payment calls read, so it must run before them. Every path that ends
 * a tap turns the zijide collider back on and shows any message in tishi.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using LitJson;

public class gwclist_tijiao : MonoBehaviour {

    public dk_gwcxz xinxi;
    public UILabel tishi;
    public GameObject lisetye;
    public GameObject zheliye;
    public BoxCollider zijide;
    public GameObject chenggongye;
    /// <summary>
    /// Payment mode key: "wxzf", "zfbzf" and "hdfk" are acted on, while any other non-empty value
    /// is still posted to the server and then only shows a prompt.
    /// </summary>
    public string zffs;
    private string dd_num;
    /// <summary>
    /// Set by chuanjiandd and read by AliPay and WXPay.
    /// </summary>
    private float order_totleprice;



    IEnumerator OnClick()
    {
        jiazai_gwllist ss = GameObject.Find("jz_orderlist").GetComponent<jiazai_gwllist>();

               // Turning off the collider blocks repeat taps while the request is in flight, and
               // each branch below turns it back on.
               zijide.enabled = false;

        //获取姓名
        string name =xinxi.name;
        //获取地址
        string address = xinxi.address;   //默认地址获取地址
        //获取电话
        string tel = xinxi.tel;

        //判断姓名非空
        if (name != string.Empty)
        {
            //判断地址非空
            if (address != string.Empty)
            {
                //判断电话号码非空
                if (tel != string.Empty)
                {
                    if (zffs != string.Empty)
                    {

                        gwxlist_item[] list = GameObject.Find("UIGrid_ordercar").GetComponentsInChildren<gwxlist_item>();


                        //获取guid
                        dd_num = order_number();
                        // Alipay gets characters 2 to 16 of the 16-digit hex string, 15 in all;
                        // other modes keep all 16, and both are upper-cased.
                        if (zffs == "zfbzf")
                        {
                            dd_num = dd_num.Substring(1, 15);
                            dd_num = dd_num.ToUpper();
                        }
                        else
                        {
                            dd_num = dd_num.ToUpper();

                        }

                        // Reset before chuanjiandd, which adds up the total afresh.
                        order_totleprice = 0;
                        

                        //创建订单
                        string dd_zfc = chuanjiandd(dd_num);
                        dizhi url = new dizhi();
                        WWWForm form = new WWWForm();
                        // Key and Type go with the dizhi endpoint, and the order JSON is sent in
                        // the Josn field.
                        form.AddField("Key", url.key_jiekou);
                        form.AddField("Type", "ShopOrderDown");
                        form.AddField("Josn", dd_zfc);

                        //具体提交值
                        WWW wq = new WWW(url.jiekou, form);
                        //读取返回数据
                        yield return wq;
                        //错误检测
                        if (wq.error == null)
                        {
                            Debug.Log(wq.text);
                            // A reply counts as success when "200" appears anywhere in its text,
                            // not from a parsed status.
                            if (wq.text.Contains("200"))
                            {
                                // Turned back on for success too, before payment is handed off.
                                zijide.enabled = true;
                                //微信支付
                                if (zffs == "wxzf")
                                {
                                    WXPay(dd_num);
                                }
                                //支付宝支付
                                else if (zffs == "zfbzf")
                                {
                                    AliPay("lorvanix", "商城订单", dd_num);
                                }
                                else if (zffs == "hdfk")
                                {
                                    chenggongye.SetActive(true);
                                    zheliye.SetActive(false);
                                }
                                else
                                {
                                    // An unknown mode gets here only after the order has already
                                    // been posted.
                                    tishi.gameObject.SetActive(true);
                                    tishi.text = "请选择支付方式";
                                }


 
                            }
                            else
                            {
                                zijide.enabled = true;
                                tishi.gameObject.SetActive(true);
                                tishi.text = "网络错误";
                            }
                        }
                        else
                        {
                            zijide.enabled = true;
                            tishi.gameObject.SetActive(true);
                            tishi.text = "网络错误";
                        }
                    }
                    else
                    {
                        zijide.enabled = true;
                        tishi.gameObject.SetActive(true);
                        tishi.text = "请选择支付方式";
                    }
                }
                else
                {
                    zijide.enabled = true;
                    tishi.gameObject.SetActive(true);
                    tishi.text = "请填写用户信息";
                }

            }
            else
            {
                zijide.enabled = true;
                tishi.gameObject.SetActive(true);
                tishi.text = "请填写用户信息";
            }
        }
        else
        {
            zijide.enabled = true;
            tishi.gameObject.SetActive(true);
            tishi.text = "请填写用户信息";
        }
    }

    /// <summary>
    /// 阿里支付支付
    /// </summary>
    private void AliPay(string content, string shop_name, string dingdanhao)
    {
		this.StopAllCoroutines();
	    // The callback target is passed as strings: this object's name, read at call time, and
	    // "OnAliPaySuccess", which must match the public method below.
	    UnitySocial.Instance.AliPay(
	                    "YOUR_ALIPAY_PARTNER_ID",
			"YOUR_ALIPAY_RSA_PRIVATE_KEY",
	                    "seller@shop.example",
	                    content,
	                    "商城订单", 
	                    order_totleprice,
	                    "http://shop.example/shop_url.aspx",
	                    dingdanhao,
	                    this.gameObject.name,
	                    "OnAliPaySuccess");
    }

    /// <summary>
    /// 阿里支付成功回调
    /// </summary>
    /// <param name="message"></param>
    public void OnAliPaySuccess(string message)
    {
			// Same result as OnWXPaySuccess; the message text is not read.
			chenggongye.SetActive(true);
            zheliye.SetActive(false);
    }

    /// <summary>
    /// 微信支付
    /// </summary>
    private void WXPay(string ddNO)
    {
        this.StopAllCoroutines();
	    // The amount goes in hundredths, so 12.34 becomes 1234; rounding first keeps a float like
	    // 1233.9999 from being cut to 1233.
	    UnitySocial.Instance.WXPay("YOUR_WX_APP_ID", "YOUR_WX_MCH_ID", "YOUR_WX_API_KEY", "YOUR_WX_APP_SECRET", 
	                    "商城订单", "http://203.0.113.10:82/example/shop_result.aspx", (int) System.Math.Round(this.order_totleprice * 100), ddNO,
	                    this.gameObject.name,
	                    "OnWXPaySuccess");
    }

    /// <summary>
    /// 微信支付成功回调
    /// </summary>
    /// <param name="message"></param>
    public void OnWXPaySuccess(string message)
    {
        chenggongye.SetActive(true);
        zheliye.SetActive(false);
    }


    


    //计算单号
    //支付宝最长15位

    //获取Guid
    string order_number()
    {
        string guid = GetGuid();
        string d = GuidTo16String();
        return d;
    }
    string GuidTo16String()
    {
        long i = 1;
        // Multiplies (byte+1) over all 16 GUID bytes into a long; a product wider than 64 bits
        // keeps only its low bits in the default unchecked context.
        foreach (byte b in System.Guid.NewGuid().ToByteArray())
            i *= ((int)b + 1);
        // After the current tick count is subtracted, x16 prints the 64-bit value as exactly 16
        // lowercase hex digits, using two's complement for negative values.
        return string.Format("{0:x16}", i - System.DateTime.Now.Ticks);
    }

    //12345678-1234-1234-1234-123456
    private string GetGuid()
    {
        System.Guid guid;
        guid = new System.Guid();
        guid = System.Guid.NewGuid();
        return guid.ToString();
    }


    //创建订单
    string chuanjiandd(string dingdhao)
    {
        // Whether a is null decides both where the shop name comes from and how delivery is
        // charged below.
        jiazai_gwllist a = GameObject.Find("jz_orderlist").GetComponent<jiazai_gwllist>();
        //获取姓名
        string name = xinxi.name;
        //获取地址
        string address = xinxi.address;   //默认地址获取地址
        //获取电话
        string tel = xinxi.tel;

        gwxlist_item[] list = GameObject.Find("UIGrid_ordercar").GetComponentsInChildren<gwxlist_item>();


        //订单号
        string numdd = dingdhao;

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        LitJson.JsonWriter writer = new LitJson.JsonWriter(sb);
        writer.WriteObjectStart();

        writer.WritePropertyName("订单号");
        writer.Write(numdd);

        Person_Msg span = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();

        writer.WritePropertyName("用户名");
        writer.Write(span.username);

        writer.WritePropertyName("下单时间");
        // DateTime.Now.ToString uses the device culture, so the time format depends on locale.
        writer.Write(System.DateTime.Now.ToString());

        writer.WritePropertyName("地址");
        writer.Write(address);

        writer.WritePropertyName("电话");
        writer.Write(tel);

        writer.WritePropertyName("备注");
        writer.Write(xinxi.beizhu);

        writer.WritePropertyName("商家用户名");
        //购物车结算页没有jiazai_gwllist，商家取自列表
        writer.Write(a != null ? a.shop_uname : list[0].shop_username);

        writer.WritePropertyName("支付状态");
        // Only cash on delivery gets its own status; every other mode starts as unpaid.
        if (zffs == "hdfk")
        {
            writer.Write("货到付款");
        }
        else
        {
            writer.Write("未付款");
        }

        int zongshu = 0;
        float zongjia = 0;
        writer.WritePropertyName("OrderList");
        writer.WriteArrayStart();
        foreach (gwxlist_item i in list)
        {
            writer.WriteObjectStart();

            writer.WritePropertyName("订单号");
            writer.Write(numdd);
            Debug.Log(numdd);

            writer.WritePropertyName("产品ID");
            writer.Write(i.goodId);
            //保存商品数量
            writer.WritePropertyName("数量");
            writer.Write(i.goodcount);
            //保存商品单价
            writer.WritePropertyName("单价");
            writer.Write(i.goodprice);
            //保存商品总价
            writer.WritePropertyName("总价");
            // Line total: goodcount "3" at goodprice "2.5" gives 7.5, written as a number, unlike
            // the string price fields.
            float abc = int.Parse(i.goodcount.Trim()) * float.Parse(i.goodprice.Trim());
            writer.Write(abc);



            writer.WriteObjectEnd();

            zongshu = zongshu + int.Parse(i.goodcount.Trim());
            zongjia = zongjia + abc;

            // jz_list gives sj_peisongfei the fee only on the first row of each shop and "0" on
            // the rest, so each shop's fee is counted once.
            if (a == null)
            {
                //购物车结算页：加上该行显示的配送费
                zongjia = zongjia + float.Parse(i.sj_peisongfei);
            }


        }



        writer.WriteArrayEnd();

        //总商品数和总价钱
        writer.WritePropertyName("产品总数");
        writer.Write(zongshu);
        // With a present, the a.shangjia_peisong fee is added only below the a.shangjiaqsj amount:
        // if that amount is 20 and the fee is 5, goods of 15 give 20 and goods of 25 stay 25.
        if (a == null || zongjia >= float.Parse(a.shangjiaqsj))
        {
            writer.WritePropertyName("订单总价");
            writer.Write(zongjia);
            order_totleprice = zongjia;
        }
        else
        {
            writer.WritePropertyName("订单总价");
            zongjia = zongjia + float.Parse(a.shangjia_peisong);
            writer.Write(zongjia);
            order_totleprice = zongjia;
        }

        writer.WriteObjectEnd();
        //替换Unicode
        string as1 = sb.ToString();
        string bsd = uncode(as1);

        return bsd;

    }

    //检验手机号码
    bool RegexValidate(string regexString, string validateString)
    {

        // Only trimmed strings of exactly 11 characters are checked against the pattern; any other
        // length returns false without matching.
        if (validateString.Trim().Length == 11)
        {
            Regex re = new Regex(regexString);

            return re.IsMatch(validateString.Trim());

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
        outStr = reg.Replace(str, delegate (Match m1)
        {
            return ((char)System.Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();
        });
        return outStr;

    }
}
