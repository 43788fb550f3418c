/*
 * Holds a notice's title, content and time, which dian_gonggao sets. dk_ggxq shows the detail
 * page, passes the three values to the xs_ggxq component on xsggxq, and asks it to display them
 * with xsxq_gg. It then hides the notice list page.
 */
using UnityEngine;
using LitJson;

public class dao_gonggaoxq : MonoBehaviour {
    public string title;
    public string content;
    public string time;
    public GameObject ggxq;
    public GameObject gonggao_ye;
    public GameObject detaile_ye;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void dk_ggxq()
    {
        
        detaile_ye.SetActive(true);
        xs_ggxq gg = GameObject.Find("xsggxq").GetComponent<xs_ggxq>();
        gg.shijian = time;
        gg.biaoti = title;
        gg.neirong = content;
        GameObject.Find("xsggxq").SendMessage("xsxq_gg");
        gonggao_ye.SetActive(false);

        
    }
}
