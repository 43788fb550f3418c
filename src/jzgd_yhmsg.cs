/*
 * Loads further pages of the offer list into UIGrid_yhmsg after huoquyouhuixinxi has built page 1.
 * jiazai sends the same region and order fields as that first request, asking for page page+1 of
 * 15 items. Only once the reply succeeds does it remove the old load-more button, add one sj_yhxx
 * item per result and, if the page was full, add a new button at the end. count carries item
 * numbers on from earlier pages.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class jzgd_yhmsg : MonoBehaviour {
	public UIGrid grid;
	/// <summary>
	/// Number for the next built item; huoquyouhuixinxi sets it to 16, and it rises by one per
	/// item, so names such as item31 keep going across pages.
	/// </summary>
	public int count;
	/// <summary>
	/// Last page fetched successfully; huoquyouhuixinxi resets it to 1 after a fresh first load.
	/// </summary>
	public int page;


	// Use this for initialization
	void Start () {
		
	}


	IEnumerator jiazai(){
		// The page advances before the request; a failed request steps it back below.
		page++;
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
		form.AddField("Page",page);//第几页
		form.AddField("PageSize","15");

		WWW wq = new WWW(url.jiekou ,form);//根据入样表单和URL，则会申请字符串。
		yield return  wq;
		// A failed request keeps the load-more button and this page, so a further tap asks again.
		if (wq.error != null || !wq.text.Contains("200")) {
			page--;
			yield break;
		}

		//【删除前方的旧查看更多按钮】
		GameObject haizi = GameObject.Find ("yhxxdj_jzgd");
		// The button is found by its fixed name, so only one load-more button can be told apart at
		// a time.
		if (haizi != null) {
			Destroy (haizi);
		}

		if (wq.error == null) {//回应了。//（wq.error==null）
			if (wq.text.Contains("200")) {//（wq.text.Contains("200"）  这个字符 是错误代码或正确代码。

				JsonData jd = JsonMapper.ToObject(wq.text); //【开始解析】
				JsonData jdItems = jd["MerList"]; //获取列表

				// A reply with more than 15 entries adds no items, and no button is added either,
				// since that needs exactly 15.
				if(jdItems.Count <= 15 && jdItems.Count > 0){
					for(int i=0;i<jdItems.Count;i++) {
						

						//【开始生成列表】
						GameObject o  = (GameObject)Instantiate(Resources.Load("shangjia/sj_yhxx"));
						// Child labels are found by path from this name, so it must be unique.
						o.name = "item" + count;
						o.transform.parent = GameObject.Find("UIGrid_yhmsg").transform;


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
				}

				//【加载查看更多按钮】
				if (jdItems.Count == 15) {
					// The old button was destroyed above; this wait lets that take effect before
					// the children are counted.
					yield return new WaitForSeconds(0.01f); 
	
					//【生成加载更多按钮】
					GameObject jzgd  = (GameObject)Instantiate(Resources.Load("shangjia/yhxxdj_jzgd"));
					jzgd.name = "yhxxdj_jzgd";
					jzgd.transform.parent = GameObject.Find("UIGrid_yhmsg").transform;
					GameObject  tg_jzgd = GameObject.Find (jzgd.name);
					GameObject ssp_list = GameObject.Find( "UIGrid_yhmsg");  
					int zishu = ssp_list.transform.childCount;
					// After two full pages there are 30 items plus the new button, so zishu is 31
					// and y = -(31-2)*200-145 = -5945.
					int y=-(zishu-2)*200-145; 
					tg_jzgd.transform.localScale = new Vector3 (1f, 1f, 1f);
					tg_jzgd.transform.localPosition = new Vector3 (0, y, 0);

				}
			
			}

		}

	}


}
