/*
 * Validates and submits a parcel order. OnClick checks the region label and item name and, if both
 * pass, only shows the confirmation panel tijiao_tishi. tijiao_kuaididan reads sender, receiver
 * and region from city_tranform.xml and prices the order from the weight. It then posts an
 * addexpress form and, on success, returns to the parcel list.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
public class tijiao_kuaidi : MonoBehaviour
{
    string sheng = "";
    string shi = "";
    string xian = "";

    string j_name = "";
    string j_phone = "";
    string j_address = "";

    string s_name = "";
    string s_phone = "";
    string s_address = "";

    public UILabel xinxi;
    public UILabel tishi;
    /// <summary>
    /// Payment choice written by jf_df_dianji and posted as Fkfs.
    /// </summary>
    public string jijianfangshi;
    public UIInput zhongliang;
    public UIInput jituowu;
    public UIInput beizhu;

    public GameObject tijiao_tishi;

    public GameObject woyaojijianye;
    public GameObject city_zhuye;
    /// <summary>
    /// Disabled while the request runs so the button takes no taps; every reply path enables it
    /// again.
    /// </summary>
    public BoxCollider zijidinaji;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    void OnClick()
    {
        // The region text is comma-joined once the file exists, so a missing comma means no saved
        // details.
        if (xinxi.text.Contains(",") == false)
        {
            tishi.gameObject.SetActive(true);
            tishi.text = "请添加寄件人信息";
        }
        else if(jituowu.value.Trim()==string.Empty)
        {
            tishi.gameObject.SetActive(true);
            tishi.text = "请填写寄托物名称";
        }
        else 
        {
            tijiao_tishi.SetActive(true);
        }
    }
    IEnumerator tijiao_kuaididan()
    {
        // Region and contacts come from the file, not from any on-screen input.
        string file = Application.persistentDataPath + "/city_tranform.xml";
        if (File.Exists(file))
        {

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(file);

            XmlNodeList nodeList = xmlDoc.SelectSingleNode("city_tranform").ChildNodes;

            // Fields keep values from an earlier call when an element is missing.
            foreach (XmlElement xl1 in nodeList)
            {
                if (xl1.Name == "address_sheng")
                {
                    sheng = xl1.InnerText;
                }
                else if (xl1.Name == "address_shi")
                {
                    shi = xl1.InnerText;
                }
                else if (xl1.Name == "address_xian")
                {
                    xian = xl1.InnerText;
                }
                else if (xl1.Name == "j_name")
                {
                    j_name = xl1.InnerText;
                }
                else if (xl1.Name == "j_phone")
                {
                    j_phone = xl1.InnerText;
                }
                else if (xl1.Name == "j_address")
                {
                    j_address = xl1.InnerText;
                }
                else if (xl1.Name == "s_name")
                {
                    s_name = xl1.InnerText;
                }
                else if (xl1.Name == "s_phone")
                {
                    s_phone = xl1.InnerText;
                }
                else if (xl1.Name == "s_address")
                {
                    s_address = xl1.InnerText;
                }

            }

           
            // Weight comes from free text; one that does not parse stops here with a hint.
            float weight_count;
            if (!float.TryParse(zhongliang.value.Trim(), out weight_count))
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "请填写正确的重量";
                yield break;
            }
            // Any weight up to 1, including 0 or below, costs 9. Above that, the weight rounds up
            // to the next half and each half adds 1. For example, 2.3 becomes 2.5 and costs 9 +
            // 1.5 × 2 = 12, 2.7 becomes 3 and costs 13, and 3.0 stays 3 and costs 13.
            float price = 0;
            if (weight_count <= 1)
            {
                price = 9;
            }
            else
            {
                int zheng_weight = (int)weight_count;
                // A fraction of exactly 0.5 matches this first branch, so 2.5 stays 2.5.
                if (weight_count - zheng_weight > 0 && weight_count - zheng_weight <= 0.5f)
                {
                    weight_count = (int)weight_count + 0.5f;
                }
                else if (weight_count - zheng_weight >= 0.5f && weight_count - zheng_weight < 1)
                {

                    weight_count = (int)weight_count + 1;
                }
                else
                {

                    weight_count = (int)weight_count;
                }
                price = 9 + (weight_count - 1) * 2;
            }
           
            // Checked again here because this step runs separately from OnClick.
            if (jituowu.value.Trim() == string.Empty)
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "请填写寄托物名称";
            }
            else
            {
                dizhi url = new dizhi();
                WWWForm form = new WWWForm();
                form.AddField("Type", "addexpress");
                form.AddField("Key", url.key_jiekou);
                form.AddField("Province", sheng);
                form.AddField("City", shi);
                form.AddField("County", xian);

                Person_Msg pd_pd = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
                string username = pd_pd.username;
                form.AddField("Uid", username);
                form.AddField("Ydh", "123456");
                form.AddField("Fname", j_name);
                form.AddField("Faddress", j_address);
                form.AddField("FPhone", j_phone);

                form.AddField("Sname", s_name);
                form.AddField("Saddress", s_address);
                form.AddField("Sphone", s_phone);

                // The raw weight text is posted, not the rounded value used for the price.
                form.AddField("Zl", zhongliang.value.Trim());
                form.AddField("wtName", jituowu.value.Trim());
                form.AddField("Jg", price.ToString());
                form.AddField("Bz", beizhu.value.Trim());
                form.AddField("Fkfs", jijianfangshi);
                zijidinaji.enabled = false;
                WWW wq = new WWW(url.jiekou, form);
                yield return wq;
                if (wq.error == null)
                {
                    Debug.Log(wq.text);
                    if (wq.text.Contains("200"))
                    {
                        tishi.gameObject.SetActive(true);
                        tishi.text = "提交成功";
                        // The success message stays for 1.2 seconds before the pages change.
                        yield return new WaitForSeconds(1.2f);
                        city_zhuye.SetActive(true);
                        zijidinaji.enabled = true;
                        // wojichu_Button receives OnClick, so its handler runs as if tapped.
                        GameObject.Find("wojichu_Button").SendMessage("OnClick");
                        woyaojijianye.SetActive(false);
                    }
                    else
                    {
                        // Any reply without "200" is treated like a transport error.
                        zijidinaji.enabled = true;
                        tishi.gameObject.SetActive(true);
                        tishi.text = "网络不给力，请检查网络";
                    }
                }
                else
                {
                    zijidinaji.enabled = true;
                    Debug.Log(wq.error);
                    tishi.gameObject.SetActive(true);
                    tishi.text = "网络不给力，请检查网络";
                }

            }
        }
        else
        {
            // Without the saved file no order is sent.
            tishi.gameObject.SetActive(true);
            tishi.text = "请添加寄件人信息";
        }

    }

   
}
