/*
 * Switches the detail view to the company tab when clicked. It colours this tab's label, hides the
 * job list and scrolls the panel back to its top. It then copies six company fields from the
 * shared zpxiangqing_xinxi holder into their labels and shows the company list.
 */
using UnityEngine;

public class button_gongsijieshao : MonoBehaviour {
    public GameObject list_zhiwei;//false
    public GameObject list_gongsi;//true
    public UILabel zijide;
    public UILabel qita;
    public UIPanel aaa;
    public GameObject bbbb;
    public zpxiangqing_xinxi xinxi;
    public UILabel gongsi_name;
    public UILabel guimo;
    public UILabel xingzhi;
    public UILabel hangye;
    public UILabel dizhi;
    public UILabel gongsijieshao;
    void OnClick()
    {
        
        zijide.color = new Color(65f / 255, 206f / 255, 248f / 255);//第二个字体颜色修改成蓝色
        qita.color = new Color(100f / 255, 100f / 255, 100f / 255);//第一个字体颜色修改成灰色
        list_zhiwei.SetActive(false);//两个list切换
        // Both the panel's clip offset and the content object's position are zeroed, so the list
        // is shown from its top.
        aaa.clipOffset = new Vector2(0, 0);//滑杆跳到顶
        bbbb.transform.localPosition = new Vector3(0, 0, 0);//滑杆跳到顶

        gongsi_name.text = xinxi.gongsi_name;
        guimo.text = xinxi.guimo;
        xingzhi.text =xinxi.gonsixingzhi;
        hangye.text = xinxi.hangye;
        dizhi.text = xinxi.dizhi;
        gongsijieshao.text = xinxi.gongsijieshao;
        list_gongsi.SetActive(true);//两个list切换
       
    }
}
