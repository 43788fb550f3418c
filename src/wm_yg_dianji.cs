using UnityEngine;

public class wm_yg_dianji : MonoBehaviour {
public UILabel shifpupinglun;
public string pingjiaID;
public string zhuangtai;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	  void OnClick()
	  {
	  // Only delivered items, status "2", open the rating page.
	  if(zhuangtai=="2")
	  {
	  yg_tiaozhuan twofour=GameObject.Find("to_pingjia").GetComponent<yg_tiaozhuan>();
	  twofour.pingjiaID=pingjiaID;
	  GameObject.Find("to_pingjia").SendMessage("tiaozhuan");
	  }
	 
	  }
	
}
