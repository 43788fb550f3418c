/*
 * Shows the first page of offers for the current region. A click stops any earlier load and runs
 * jiazai, which switches the view to the offer list, resets the jzgd_yhmsg pager and empties the
 * UIGrid_yhmsg list. It then posts a PreferentialList request for page 1 of 15 and builds one
 * sj_yhxx item per result. If the page is full, it adds a load-more button at the end, which
 * jzgd_yhmsg later replaces.
 */
using UnityEngine;
using System.Collections;
using LitJson;


public class huoquyouhuixinxi : MonoBehaviour {


	public GameObject yhq;
	public GameObject yh_msg;
	public GameObject flxz;
	public UILabel ziji;
	public UILabel qta;
	public UIPanel scrow;
	public UIGrid grid;
	public UILabel tishi;
	public GameObject zhengzaijiazai;
	public UISprite sxl;
	/// <summary>
	/// Item number for the next built item; reset to 1 before each build, so names restart as item1
	/// after the list is cleared.
	/// </summary>
	int count = 1;

	void OnClick(){
		// Stopping first keeps an older load that is still waiting from adding its items into the
		// list emptied below.
		StopAllCoroutines ();
		StartCoroutine (jiazai ());
	}
	IEnumerator jiazai(){
		zhengzaijiazai.SetActive (true);
		tishi.gameObject.SetActive (false);
		scrow.clipOffset = new Vector2 (0,-10);
		scrow.gameObject.transform.localPosition = new Vector3 (0, 10, 0);
		yhq.SetActive (false);
		yh_msg.SetActive (true);
		flxz.SetActive (false);
		ziji.color = new Color (70f / 255, 200f / 255, 250f / 255);
		qta.color = new Color (100f / 255, 100f / 255, 100f / 255);
		sxl.color = new Color (100f / 255, 100f / 255, 100f / 255);


		//清除现有列表标签
		jzgd_yhmsg aaachuanzan = GameObject.Find ("jzgd_yhmsg").GetComponent<jzgd_yhmsg> ();
		// Page 2 is next for the pager, and its items start at item16; this page holds at most 15
		// items (item1 to item15), so names stay unique across pages.
		aaachuanzan.page = 1;
		aaachuanzan.count = 16;
		GameObject sp_list = GameObject.Find( "UIGrid_yhmsg");  
		if (sp_list.transform.childCount > 0 ) { 
			// Destroy takes effect only at the end of the frame, so childCount stays the same
			// during this loop and every child is visited.
			for (int i = 0; i < sp_list.transform.childCount; i++){  
				GameObject go = sp_list.transform.GetChild(i).gameObject ;  
				Destroy (go);
			}  
		}

		//获取数据
		diqu_xinxi dqmsg = GameObject.Find ("quanjudizhi_xinxi").GetComponent<diqu_xinxi> ();
		dizhi url = new dizhi();//接口网址
	
		WWWForm form = new WWWForm(); //post请求
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","PreferentialList");
    	form.AddField("Province",dqmsg.sheng);
        form.AddField("City",dqmsg.shi);
     	form.AddField("County",dqmsg.xian);      
		form.AddField("Field","优惠信息ID");
		form.AddField("OrderType","Desc"); 
		form.AddField("Page","1");//第几页
		form.AddField("PageSize","15");

		WWW wq = new WWW(url.jiekou ,form);//根据入样表单和URL，则会申请字符串。
		yield return  wq;


		zhengzaijiazai.SetActive (false);
		if (wq.error == null) {//回应了。//（wq.error==null）
			// Success is judged only by the reply text containing "200" somewhere.
			if (wq.text.Contains("200")) {//（wq.text.Contains("200"）  这个字符 是错误代码或正确代码。
				JsonData jd = JsonMapper.ToObject(wq.text); //【开始解析】
				JsonData jdItems = jd["MerList"]; //获取列表
				// Lists with more than 15 entries build nothing here, and an empty list shows the
				// no-information notice instead.
				if (jdItems.Count <= 15 && jdItems.Count > 0) {
					count = 1;
					for (int i = 0; i < jdItems.Count; i++) {
						//【开始生成列表】
						GameObject o  = (GameObject)Instantiate(Resources.Load("shangjia/sj_yhxx"));
						o.name = "item" + count;
						o.transform.parent = GameObject.Find("UIGrid_yhmsg").transform;

						// Child labels are then looked up by path from this name, so it must be
						// unique in the scene.
						GameObject  item = GameObject.Find (o.name);
						//【标签1】商家名
						UILabel name=GameObject.Find(o.name+"/dianming").GetComponent<UILabel>();
						name.text = jdItems [i] ["店名"].ToString ();

						//【标签2】标题内容
						UILabel content = GameObject.Find(o.name+"/content").GetComponent<UILabel>();
						content.text = jdItems [i] ["标题"].ToString ();

						//【标签3】截止时间
						UILabel tieme = GameObject.Find(o.name+"/time").GetComponent<UILabel>();
						tieme.text = "截止时间：" + jdItems [i] ["到期时间"].ToString ();

						yhxx_item chuancan=GameObject.Find(o.name).GetComponent<yhxx_item>();
						chuancan.shop_name=jdItems [i] ["店名"].ToString ();
						chuancan.shop_address=jdItems [i] ["详细地址"].ToString ();
						chuancan.xx_id=jdItems [i] ["优惠信息ID"].ToString ();
						chuancan.title=jdItems [i] ["标题"].ToString ();
						chuancan.date=jdItems [i] ["到期时间"].ToString ();
						chuancan.shop_tel=jdItems [i] ["手机"].ToString ();
						chuancan.content=jdItems [i] ["内容"].ToString ();
						chuancan.pic=jdItems [i] ["图片"].ToString ();


						//【终局灰】
						item.transform.localPosition = new Vector3 (1000, 10000, 0);
						item.transform.localScale = new Vector3 (1f, 1f, 1f);
						count++;
						grid.repositionNow = true;

						//【加载图片】
						GameObject.Find(o.name).SendMessage ("jiazai_pic");
					}
				} else if (jdItems.Count == 0) {
					tishi.gameObject.SetActive (true);
					tishi.text="暂无信息";

				}

				//【加载查看更多按钮】
				if (jdItems.Count == 15) {
					// The short wait gives the grid a chance to reposition the new items before
					// the button is placed.
					yield return new WaitForSeconds(0.01f); 
			
					//【生成加载更多按钮】
					GameObject jzgd  = (GameObject)Instantiate(Resources.Load("shangjia/yhxxdj_jzgd"));
					jzgd.name = "yhxxdj_jzgd";
					jzgd.transform.parent = GameObject.Find("UIGrid_yhmsg").transform;
					GameObject  tg_jzgd = GameObject.Find (jzgd.name);
					int zishu = sp_list.transform.childCount;
					// With 15 items plus the button, zishu is 16 and y = -(16-2)*200-145 = -2945.
					int y=-(zishu-2)*200-145; 
					tg_jzgd.transform.localScale = new Vector3 (1f, 1f, 1f);
					tg_jzgd.transform.localPosition = new Vector3 (0, y, 0);

				}
			} 
			else {
				tishi.gameObject.SetActive (true);
				tishi.text="网络错误，请检查网络";
			}
		

			Debug.Log (wq.text);//【输出服务器返回的全部字符串】
			} else {
				tishi.gameObject.SetActive (true);
				tishi.text="网络错误，请检查网络";
			}
	}

	void Update () {
	}

}
