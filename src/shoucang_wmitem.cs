/*
 * One row in the takeaway favourites list. sc_wmsj fills its fields and sends sj_sjnrjz, which
 * loads the shop picture into the UItex child. Outside 9:00 to 22:00, a shop whose 全天营业 contains 否
 * gets zbye.png from StreamingAssets instead. When tuxiazai is set, Update retries the load once
 * if the texture is still empty. A click forwards the shop fields to wmsc_goodslist on
 * wmsc_goodlist and asks it to show the menu.
 */
using UnityEngine;
using System.Collections;
using System;

public class shoucang_wmitem : MonoBehaviour {

    public string tu_name;
    public string sj_name;
    public string qisongjia;
    public string sj_tel;
    public string quantianbiaozhi;
    public string shifo_peisong;
    public string peisong_price;

    public bool tuxiazai = false;
	public string shangjia_ID;

	void Start () {

      

	}
	
	// Update is called once per frame
	void Update () {

        // Set from outside; it is cleared after one check, so each set gives at most one retry.
        if (tuxiazai)
        {
            UITexture tu_tu = GameObject.Find(this.gameObject.name + "/UItex").GetComponent<UITexture>();

            if (tu_tu.mainTexture == null)
            {
               StartCoroutine(sj_sjnrjz());

            }
            tuxiazai = false;
        }
	}

    void OnClick()
    {
        wmsc_goodslist wmscshop = GameObject.Find("wmsc_goodlist").GetComponent<wmsc_goodslist>();

        wmscshop.sj_name = sj_name;
        wmscshop.qisongjia=qisongjia;

        wmscshop.sj_tel = sj_tel;
        wmscshop.quantianyingye = quantianbiaozhi;
        wmscshop.shifo_peisong = shifo_peisong;
        wmscshop.peisong_price = peisong_price;
		wmscshop.shangjia_ID = shangjia_ID;
        // xs_caidan shows the shop's menu panel using the values copied above.
        GameObject.Find("wmsc_goodlist").SendMessage("xs_caidan");
    }


    IEnumerator sj_sjnrjz()
    {
        int hour = System.DateTime.Now.Hour;
        // The window 9 <= hour < 22 uses the normal picture, so 21:59 loads the shop image while
        // 22:00 does not.
        if (hour >= 9 && hour < 22)
        {
        }
        else
        {
            //关闭按钮
            if (quantianbiaozhi.Contains("否"))
            {
                UITexture wm_gb = GameObject.Find(this.gameObject.name + "/UItex").GetComponent<UITexture>();
                string filepath = Application.streamingAssetsPath;
                Debug.Log(filepath);
                WWW wwq = new WWW("file://" + filepath + "/zbye.png");
                yield return wwq;
                if (wwq.error == null)
                {
                    wm_gb.mainTexture = wwq.texture;
                }
                
                yield break;
            }
        }

        dizhi url = new dizhi();
        string t_dizhi = url.tu_jiekou;

        // The picture URL is the tu_jiekou base with the file name appended.
        WWW wq = new WWW(t_dizhi + tu_name);
        yield return wq;
        if (wq.error == null)
        {
            UITexture tu = GameObject.Find(this.gameObject.name + "/UItex").GetComponent<UITexture>();
            tu.mainTexture = wq.texture;
        }
        else
        {
            Debug.Log("meiyoutu");
        }
    }
}
