/*
 * The job-tab counterpart of the company tab button. On click it recolours the two tab labels,
 * shows the job list and scrolls the panel back to the top. It fills seven labels from the shared
 * zpxiangqing_xinxi holder and then hides the company list.
 */
using UnityEngine;

public class button_zhiweixiangqing : MonoBehaviour {
    public GameObject list_zhiwei;//true
    public GameObject list_gongsi;//false
    public UILabel zijide;
    public UILabel qita;
    public UIPanel aaa;
    public GameObject bbbb;
    public zpxiangqing_xinxi xinxi;
    public UILabel zhiwei_name;//职位名字
    public UILabel xinzi;//薪资
    public UILabel gs_name;//公司名字
    public UILabel Address;//地址
    public UILabel tiaojian;//招聘人数、学历要求
    public UILabel fulidaiyu;//福利待遇
    public UILabel zhiweimiaoshu;//职位描述
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        zijide.color = new Color(65f / 255, 206f / 255, 248f / 255);//第二个字体颜色修改成蓝色
        qita.color = new Color(100f / 255, 100f / 255, 100f / 255);//第一个字体颜色修改成灰色
        list_zhiwei.SetActive(true);
        aaa.clipOffset = new Vector2(0, 0);//滑杆跳到顶
        bbbb.transform.localPosition = new Vector3(0, 0, 0);//滑杆跳到顶
        // The labels show whatever the holder holds at click time, so the holder must be filled
        // before this runs. gs_name and Address reuse the company name and address fields.
        zhiwei_name.text = xinxi.zhiweiname;
        xinzi.text = xinxi.xinzi;
        gs_name.text = xinxi.gongsi_name;
        Address.text = xinxi.dizhi ;
        tiaojian.text = xinxi.tiaojian;
        fulidaiyu.text = xinxi.fulidaiyu;
        zhiweimiaoshu.text = xinxi.zhiweimiaoshu;
        list_gongsi.SetActive(false);
       
    }
}
