/*
 * Opens the menu page for a takeaway favourite. xs_caidan shows wm_dp_caidan and copies the shop
 * data set by shoucang_wmitem into wm_dp_sp on Button_dianpu_sp, with pdfhzf set to "wmscye". It
 * then blanks the fen_s, Label_f_￥ and zongjia labels, sends jiazaimore to load the items, and
 * hides the favourites page.
 */
using UnityEngine;

public class wmsc_goodslist : MonoBehaviour {


    public GameObject shoucangye;
    public GameObject wm_dp_caidan;

    public string sj_name, sj_tel, qisongjia, quantianyingye, shifo_peisong;
    public string peisong_price;
	public string shangjia_ID;
	

	 void xs_caidan()
     {
         // The menu panel is activated before the lookups by name below.
         wm_dp_caidan.SetActive(true);

         GameObject cjdj = GameObject.Find("Button_dianpu_sp");
         wm_dp_sp canshushuju = cjdj.GetComponent<wm_dp_sp>();

         
         canshushuju.sj_name = sj_name;
         canshushuju.qisongjia=qisongjia;
         canshushuju.sj_tel = sj_tel;
         canshushuju.quantianyingye = quantianyingye;
         canshushuju.peisong_price = peisong_price;
         canshushuju.shifo_peisong = shifo_peisong;
		 canshushuju.shangjia_ID = shangjia_ID;
         //跨界面返回值判断
         canshushuju.pdfhzf = "wmscye";

         UILabel fen_s = GameObject.Find("fen_s").GetComponent<UILabel>();
         UILabel Label_f_Y = GameObject.Find("Label_f_￥").GetComponent<UILabel>();
         UILabel zongjia = GameObject.Find("zongjia").GetComponent<UILabel>();
         // These three labels are set empty before the items are loaded.
         fen_s.text = string.Empty;
         Label_f_Y.text = string.Empty;
         zongjia.text = string.Empty;

        GameObject.Find("Button_dianpu_sp").SendMessage("jiazaimore");
         shoucangye.SetActive(false);


     }
}
