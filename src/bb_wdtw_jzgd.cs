/*
 * Loads the next page of the logged-in user's questions when the load-more button asks for it, and
 * appends one bb_wdtw_item prefab per entry to bb_wdtwUIGrid. Each request asks for 15 entries of
 * page page. A non-empty reply advances page, and a full page of 15 also places a fresh tw_jzgd
 * button below the new items. The button in dianji_tw_jzgd disables itself and sends
 * tw_jizagengduo here, and this coroutine then either destroys it or enables it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;//Lists

using LitJson; //解析Json用到的

public class bb_wdtw_jzgd : MonoBehaviour {

	public UIGrid grid;
	/// <summary>
	/// page starts at 2 and grows only after a non-empty reply, so a failed or empty load asks for
	/// the same page next time.
	/// </summary>
	public int page=2;
	public int count=16;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator tw_jizagengduo() {
		Person_Msg yonghu = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
		string username=yonghu.username;

		dizhi url = new dizhi();
		WWWForm form = new WWWForm();
		form.AddField("Key",url.key_jiekou);
		form.AddField("Type","helpList");
		form.AddField("pow",2);  
		form.AddField("Uid",username);
		form.AddField("address",0);
		form.AddField("Field","提问ID");
		form.AddField("OrderType","Desc");
		form.AddField("page",page);
		// The branches below compare the entry count with this page size, and fewer than 15
		// entries means the last page.
		form.AddField("PageSize",15);

		WWW w1 = new WWW(url.jiekou,form);
		yield return w1;
		// Success is the reply's parsed result 200, not those digits anywhere in its text.
		bool chenggong = w1.error == null && JsonMapper.ToObject(w1.text)["result"].ToString() == "200";
		// The old "load more" button is destroyed only after a good reply arrives. After an error
		// it stays, and can be tapped again.
		GameObject haizi = GameObject.Find("tw_jzgd");
		if(haizi!=null && chenggong)
		{
			Destroy(haizi);
		}
		else if(haizi!=null)
		{
			haizi.GetComponent<BoxCollider>().enabled = true;
		}
		Debug.Log(w1.text);
		if(w1.error == null)
		{
			if(chenggong)
			{

				JsonData jd = JsonMapper.ToObject(w1.text);
				JsonData jdItems = jd["MerMsg"];

				// On a short but non-empty page, items are added and page advances, but no new
				// load-more button is made, so loading ends here. Zero entries falls through to
				// the final else.
				if(jdItems.Count<15&&jdItems.Count>0)
				{
					for (int i = 0; i < jdItems.Count; i++)		//这里是得到 每个人的详细信息
					{

						// The prefab must have children named content, address, time, uid, count
						// and Texture, because they are looked up by path below.
						GameObject o=(GameObject)Instantiate(Resources.Load("bb_wdtw_item"));
						// Child objects are looked up by name with this prefix, such as
						// "item16/content". count starts at 16 so the names never clash with items
						// from the first page, and it must stay unique across loads.
						o.name = "item"+count;
						o.transform.parent = GameObject.Find("bb_wdtwUIGrid").transform;
						
						GameObject item = GameObject.Find(o.name);
						
						var neirong = GameObject.Find(o.name+"/content").GetComponent<UILabel>();
						neirong.text = (string)jdItems[i]["提问内容"];
						
						var dizhi= GameObject.Find(o.name+"/address").GetComponent<UILabel>();
						dizhi.text = (string)jdItems[i]["提问地址"];
						var time = GameObject.Find(o.name+"/time").GetComponent<UILabel>();
						time.text = (string)jdItems[i]["提问时间"];
						var tiwenren =GameObject.Find(o.name+"/uid").GetComponent<UILabel>();
						tiwenren.text = (string)jdItems[i]["提问人"];
						var cishu =GameObject.Find(o.name+"/count").GetComponent<UILabel>();
						cishu.text = "已有"+(string)jdItems[i]["回答次数"]+"人回答";


						
						bb_wdtw_item danyuan =GameObject.Find(o.name).GetComponent<bb_wdtw_item>();
						danyuan.id = (string)jdItems[i]["提问ID"];
						danyuan.pic_name = (string)jdItems[i]["图片"];
						danyuan.content =(string)jdItems[i]["提问内容"];
						danyuan.time = (string)jdItems[i]["提问时间"];
						danyuan.address = (string)jdItems[i]["提问地址"];
						danyuan.uid =(string)jdItems[i]["提问人"];
						danyuan.cishu =(string)jdItems[i]["回答次数"];

						

						string tu_pic = (string)jdItems[i]["图片"];
						UITexture texure=GameObject.Find(o.name+"/Texture").GetComponent<UITexture>();
						// An entry with a blank picture name hides its texture; otherwise the
						// item's jiazai_pic handler loads the picture.
						if(tu_pic.Trim()==string.Empty)
						{
							texure.gameObject.SetActive(false);
						}
						else
						{
							GameObject.Find(o.name).SendMessage("jiazai_pic");//这一句容易不知道，还以为物一个一个加载呢，其实不是
						}


						// The item starts far off-screen, and repositionNow makes the grid lay it
						// out on its next update. Reparenting through transform.parent keeps world
						// scale, so local scale is set back to 1.
						item.transform.localPosition = new Vector3(1000,10000,0);
						item.transform.localScale = new Vector3(1,1,1);
						count++;
						grid.repositionNow = true;
					}

					page++;
				}
				else if(jdItems.Count>=15)
				{
					// A full page gets the same item setup as above, then page advances and a new
					// button is added because more entries may follow.
					for (int i = 0; i < jdItems.Count; i++)		//这里是得到 每个人的详细信息
					{
						
						GameObject o=(GameObject)Instantiate(Resources.Load("bb_wdtw_item"));
						o.name = "item"+count;
						o.transform.parent = GameObject.Find("bb_wdtwUIGrid").transform;
						
						GameObject item = GameObject.Find(o.name);
						
						var neirong = GameObject.Find(o.name+"/content").GetComponent<UILabel>();
						neirong.text = (string)jdItems[i]["提问内容"];
						
						var dizhi= GameObject.Find(o.name+"/address").GetComponent<UILabel>();
						dizhi.text = (string)jdItems[i]["提问地址"];
						var time = GameObject.Find(o.name+"/time").GetComponent<UILabel>();
						time.text = (string)jdItems[i]["提问时间"];
						var tiwenren =GameObject.Find(o.name+"/uid").GetComponent<UILabel>();
						tiwenren.text = (string)jdItems[i]["提问人"];
						var cishu =GameObject.Find(o.name+"/count").GetComponent<UILabel>();
						cishu.text = "已有"+(string)jdItems[i]["回答次数"]+"人回答";
						
						
						
						bb_wdtw_item danyuan =GameObject.Find(o.name).GetComponent<bb_wdtw_item>();
						danyuan.id = (string)jdItems[i]["提问ID"];
						danyuan.pic_name = (string)jdItems[i]["图片"];
						danyuan.content =(string)jdItems[i]["提问内容"];
						danyuan.time = (string)jdItems[i]["提问时间"];
						danyuan.address = (string)jdItems[i]["提问地址"];
						danyuan.uid =(string)jdItems[i]["提问人"];
						danyuan.cishu =(string)jdItems[i]["回答次数"];

						string tu_pic = (string)jdItems[i]["图片"];
						UITexture texure=GameObject.Find(o.name+"/Texture").GetComponent<UITexture>();
						if(tu_pic.Trim()==string.Empty)
						{
							texure.gameObject.SetActive(false);
						}
						else
						{
							GameObject.Find(o.name).SendMessage("jiazai_pic");//这一句容易不知道，还以为物一个一个加载呢，其实不是
						}



						item.transform.localPosition = new Vector3(1000,10000,0);
						item.transform.localScale = new Vector3(1,1,1);
						count++;
						grid.repositionNow = true;
					}

					page++;
					// The wait lets the earlier Destroy of the old button take effect before the
					// grid's children are counted.
					yield return new WaitForSeconds(0.01f);
					GameObject jzgd=(GameObject)Instantiate(Resources.Load("bb_wdtw_jzgd"));
					jzgd.name = "tw_jzgd";
					jzgd.transform.parent = GameObject.Find("bb_wdtwUIGrid").transform;
					GameObject zc_jzgd=GameObject.Find(jzgd.name);
					GameObject sp_list = GameObject.Find("bb_wdtwUIGrid");
					int zishu = sp_list.transform.childCount;
					// childCount includes the new button: 30 items plus the button give 31, so y =
					// -(31-2)*200-146 = -5946.
					int y = -(zishu-2)*200-146;
					zc_jzgd.transform.localScale = new Vector3(1,1,1);
					zc_jzgd.transform.localPosition = new Vector3(0,y,0);
				}
				else
					Debug.Log("meiyou");


			}
			else
				Debug.Log("weizhicuowu");

		}
		else
			Debug.Log("wangluo");

	}
}
