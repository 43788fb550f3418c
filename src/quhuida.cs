/*
 * Opens the details view for the question this object holds. dakaihuifu shows huida, passes the
 * question's fields to jiazai_questionxiangqing, writes content, address and uid into the detail
 * labels, and hides the question list.
 */
using UnityEngine;

public class quhuida : MonoBehaviour {
    public string id;
    public string uid;
    public string time;
    public string pic_name;
    public string content;
    public string address;
    public string cishu;
    public GameObject all_question_list;
    public GameObject huida;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void dakaihuifu()
    {
        huida.SetActive(true);
        jiazai_questionxiangqing xiangqing = (jiazai_questionxiangqing)GameObject.Find("jiazai_questionxiangqing").GetComponent<jiazai_questionxiangqing>();
        xiangqing.id = id; xiangqing.uid = uid; xiangqing.time = time; xiangqing.pic_name = pic_name; xiangqing.content = content; xiangqing.address = address;
        // GameObject.Find only finds active objects, so these labels must be active when this
        // runs.
        UILabel neirong_label = (UILabel)GameObject.Find("UI Root_bb_question_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/content").GetComponent<UILabel>();
        neirong_label.text = content;
        UILabel dizhi_label = (UILabel)GameObject.Find("UI Root_bb_question_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/address").GetComponent<UILabel>();
        dizhi_label.text = address;
        UILabel tiwenren_label = (UILabel)GameObject.Find("UI Root_bb_question_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/uid").GetComponent<UILabel>();
        tiwenren_label.text = uid;
        // The name of this object's parent is stored in twxq_return.panding on the return button.
        string fuji_name = base.gameObject.transform.parent.name;
        twxq_return fanhui = (twxq_return)GameObject.Find("UI Root_bb_question_xiangqing/Button_sreturn").GetComponent<twxq_return>();
        fanhui.panding = fuji_name;
        // Sent only after the fields are copied above, because jiazaixiangqing reads id and
        // pic_name.
        GameObject.Find("jiazai_questionxiangqing").SendMessage("jiazaixiangqing");
        all_question_list.SetActive(false);
        Debug.Log("yidakaihuifu");
    }
}
