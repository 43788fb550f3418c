/*
 * Switches the parcel screen to the full-list tab and reloads it. The "all" tab is highlighted and
 * the other two are greyed. The filter is set to "0" and jiazai is sent to jz_kuaidi.
 */
using UnityEngine;

public class diji_wojichude : MonoBehaviour
{
    public GameObject title_wjcd;
    public GameObject scrow_View;
    public GameObject chajia_ye;
    public GameObject fenlsixuanze;

    public UISprite all;
    public UILabel qunbu;

    public UISprite yiji;
    public UILabel have_ji;

    public UISprite no_ji;
    public UILabel meiyouji;

    public jiazai_kuaidi kuaidi_jz;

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
        chajia_ye.SetActive(false);
        fenlsixuanze.SetActive(false);
        scrow_View.SetActive(true);
        title_wjcd.SetActive(true);
        all.spriteName = "all";
        qunbu.color = new Color(0, 160 / 255f, 232 / 255f);
        yiji.spriteName = "yiqiangrey";
        have_ji.color = Color.gray;
        no_ji.spriteName = "weiqiangrey";
        meiyouji.color = Color.gray;
        // leixing must be set before the message, because jiazai posts it as the Static field.
        kuaidi_jz.leixing = "0";
        GameObject.Find("jz_kuaidi").SendMessage("jiazai");
    }
}
