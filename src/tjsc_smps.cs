/*
 * Submits a service order once address, phone and content are filled in and the phone is valid. It
 * posts an addsmps request with the user, the current region and a SumMoney of 0. While a
 * submission is in progress the button's own collider is off so it can't be tapped again, and each
 * outcome turns it back on. Success shows a notice for 1.2 seconds, then switches from the form
 * page to fanhuiye.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using LitJson;
public class tjsc_smps : MonoBehaviour
{
    public UIInput dizhi;
    public UIInput tel;
    public UIInput content;
    public UILabel tishi;
    public GameObject fanhuiye;
    public GameObject tijiao_ye;

    public BoxCollider ziji;

    IEnumerator OnClick()
    {
        // Fields holding only whitespace count as empty; this check runs before the collider is
        // disabled, so the button stays usable.
        if (this.dizhi.value.Trim() == string.Empty || tel.value.Trim() == string.Empty || content.value.Trim() == string.Empty)
        {
            tishi.gameObject.SetActive(true);
            tishi.text = "内容不能为空";
        }
        else
        {
            ziji.enabled = false;
            // Valid means exactly 11 characters after trimming, starting with 0 or 1 and followed
            // by digits: "13800000000" passes, while "23800000000" and the 10-digit "1380000000"
            // fail.
            bool dianhua1 = RegexValidate("^(1|[0-1][0-9]*)$", tel.value.Trim());
            if (dianhua1)
            {
                diqu_xinxi quanjudizhi_xinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
                Person_Msg denglu_judge = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();

                dizhi url = new dizhi();
                WWWForm form = new WWWForm();
                form.AddField("Key", url.key_jiekou);
                form.AddField("Type", "addsmps");
                form.AddField("Uid", denglu_judge.username);
                form.AddField("Content", content.value.Trim());
                form.AddField("Address", this.dizhi.value.Trim());
                form.AddField("Phone", tel.value.Trim());
                form.AddField("Province", quanjudizhi_xinxi.sheng);
                form.AddField("City", quanjudizhi_xinxi.shi);
                form.AddField("County", quanjudizhi_xinxi.xian);
                form.AddField("SumMoney", 0);
                WWW wq = new WWW(url.jiekou, form);
                yield return wq;
                Debug.Log(wq.text);
                if (wq.error == null)
                {
                    // Any reply whose text contains "200" counts as accepted; everything else,
                    // including a transport error, shows the same network message.
                    if (wq.text.Contains("200"))
                    {
                        tishi.gameObject.SetActive(true);
                        tishi.text = "订单已提交，请到个人中心查看";
                        yield return new WaitForSeconds(1.2f);
                        tishi.gameObject.SetActive(false);
                        fanhuiye.SetActive(true);
                        tijiao_ye.SetActive(false);
                        ziji.enabled = true;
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
                tishi.text = "电话格式错误";
                ziji.enabled = true;
            }
        }

    }

    void chushihua()
    {
        tishi.gameObject.SetActive(false);
    }
    /// <summary>
    /// Only trimmed strings of length 11 reach the pattern; any other length returns false without
    /// matching.
    /// </summary>
    bool RegexValidate(string regexString, string validateString)//电话
    {
        if (validateString.Trim().Length == 11)
        {
            Regex regexpattern = new Regex(regexString);
            return regexpattern.IsMatch(validateString.Trim());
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

        outStr = reg.Replace(str, m1 => ((char)System.Convert.ToInt32(m1.Groups[1].Value, 16)).ToString());



        return outStr;
    }

}
