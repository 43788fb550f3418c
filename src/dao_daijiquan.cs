/*
 * On click, shows a login prompt in dltishi if Person_Msg reports no login. Otherwise it opens the
 * wode_djq panel, recolours xianshi_huangse, resets the two loader components, asks user_yhq_jz to
 * load, and then hides grzx.
 */
using UnityEngine;

public class dao_daijiquan : MonoBehaviour {

    public GameObject grzx;
    public GameObject wode_djq;
    public UILabel xianshi_huangse;
    public Person_Msg sfdl;
    public UILabel dltishi;
    void Start()
    {

    }

    void OnClick()
    {
        if (!sfdl.shifoudenglu)
        {
            dltishi.gameObject.SetActive(true);
            dltishi.text = "请先登陆或注册";
        }
        else
        {
            wode_djq.SetActive(true);
            xianshi_huangse.color = new Color(70.0f / 255.0f, 200.0f / 255.0f, 250.0f / 255.0f);

            // wode_djq is activated just above because GameObject.Find only returns active
            // objects, so this child path resolves only after that step.
            jizai_yhq user_yhq_jzcs = GameObject.Find(wode_djq.name + "/user_yhq_jz").GetComponent<jizai_yhq>();
            user_yhq_jzcs.count = 1;
            user_yhq_jzcs.IsUsed = 0;
            jzgd_yhq gengduo = GameObject.Find("jzgd_user_yhq").GetComponent<jzgd_yhq>();
            // count, IsUsed and page are reset before jizazaiyouhuiquan is sent, so each opening
            // of the panel starts loading from the same values.
            gengduo.count = 16;
            gengduo.IsUsed = 0;
            gengduo.page = 2;
            GameObject.Find(wode_djq.name + "/user_yhq_jz").SendMessage("jizazaiyouhuiquan");
            grzx.SetActive(false);
        }
    }

   

}
