/*
 * Shows one question's detail page and its answers. Other scripts first set id, uid, time,
 * pic_name, content and address, then send jiazaixiangqing. That coroutine resets the scroll view,
 * places the answer block below either the picture or a fixed marker, clears UIGrid_xiangqing and
 * posts a helpAnsList request for up to 100 answers to question id. Each answer becomes a
 * bb_wdtw_item_budianji item, and the add-answer and delete scripts also read id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;//Lists

using LitJson; //解析Json用到的
public class jiazai_xiangqing : MonoBehaviour {

	public string id;
	public string uid;
	public string time;
	public string pic_name;
	public string content;
	public string address;
	
	
	public GameObject pic;
	public GameObject youtu_pic;
	public GameObject wutu_weizhi;
	
	public GameObject hifuqinfqing;
	public UIGrid grid;
	/// <summary>
	/// Items are named "item"+count, and count restarts at 1 on each load.
	/// </summary>
	int count;
	public UIPanel xilaliebiao;
	public UILabel yonghuID;

	public GameObject shanchu_tishi;



	/// <summary>
	/// The picture is cleared first so a previous question's image is not shown while loading;
	/// after a failed download it stays empty.
	/// </summary>
	IEnumerator jiazaitu(string pic_name_a) {
		
		pic.GetComponent<UITexture>().mainTexture = null; 
		
		dizhi url = new dizhi();
		WWW wr = new WWW(url.bpic_jiekou+pic_name_a);
		
		yield return wr;
		
		if(wr.error == null) {
			pic.GetComponent<UITexture>().mainTexture = wr.texture; 
		}
	}
	IEnumerator jiazaixiangqing()
	{
		pic.GetComponent<UITexture>().mainTexture = null; 
		shanchu_tishi.SetActive(false);
		// Setting clipOffset and the panel's local position to zero scrolls the list back to its
		// starting offset.
		xilaliebiao.clipOffset = new Vector2(0,0);
		xilaliebiao.gameObject.transform.localPosition = new Vector3(0,0,0);
		yield return new WaitForSeconds(0.1f);
		if(pic_name.Trim()!=string.Empty)
		{
			pic.SetActive(true);
			// With a picture, the answer block sits 110 units below youtu_pic; without one, it
			// sits 150 units below wutu_weizhi. Turning it off and on again runs its OnDisable and
			// OnEnable handlers.
			hifuqinfqing.transform.localPosition = new Vector3(hifuqinfqing.transform.localPosition.x,youtu_pic.gameObject.transform.localPosition.y-110,hifuqinfqing.transform.localPosition.z);
			hifuqinfqing.SetActive(false);
			hifuqinfqing.SetActive(true);
			StartCoroutine(jiazaitu(pic_name));
		}
		else
		{
			pic.SetActive(false);
			hifuqinfqing.transform.localPosition = new Vector3(hifuqinfqing.transform.localPosition.x,wutu_weizhi.gameObject.transform.localPosition.y-150,hifuqinfqing.transform.localPosition.z);
			hifuqinfqing.SetActive(false);
			hifuqinfqing.SetActive(true);
		}
		GameObject sp_list = GameObject.Find("UIGrid_xiangqing");
		if(sp_list.transform.childCount>0)
		{
			// Destroy takes effect at the end of the frame, so childCount stays the same during
			// the loop and every old child is visited. The wait after the loop lets those children
			// go before new items reuse names such as item1.
			for(int i=0;i<sp_list.transform.childCount;i++)
			{
				GameObject go = sp_list.transform.GetChild(i).gameObject;
				Destroy(go);
			}
		}
		yield return new WaitForSeconds(0.1f);
		
		dizhi url = new dizhi();
		WWWForm form = new WWWForm();
		form.AddField("Key",url.key_jiekou);
		
		form.AddField("Type","helpAnsList");
		form.AddField("Tid",id);
		form.AddField("address",0);
		form.AddField("Field","回答ID");
		form.AddField("OrderType","asc");
		form.AddField("page",1);
		form.AddField("PageSize",100);
		
		WWW w1 = new WWW(url.jiekou,form);
		yield return w1;
		
		
		if(w1.error == null)
		{
			Debug.Log(w1.text);

			if(w1.text.Contains("200"))
			{
				
				JsonData jd = JsonMapper.ToObject(w1.text);
				JsonData jdItems = jd["MerMsg"];
				
				count = 1;
				

				// When there are no answers, one heixian prefab is added as item1 instead.
				if(jdItems.Count==0)
				{
					GameObject o=(GameObject)Instantiate(Resources.Load("heixian"));
					o.name = "item"+count;
					o.transform.parent = GameObject.Find("UIGrid_xiangqing").transform;
					GameObject item = GameObject.Find(o.name);
					item.transform.localPosition = new Vector3(1000,10000,0);
					item.transform.localScale = new Vector3(1,1,1);
					count++;
					grid.repositionNow = true;
				}
				
				for (int i = 0; i < jdItems.Count; i++)		//这里是得到 每个人的详细信息
				{
					GameObject o=(GameObject)Instantiate(Resources.Load("bb_wdtw_item_budianji"));
					o.name = "item"+count;
					o.transform.parent = GameObject.Find("UIGrid_xiangqing").transform;
					
					GameObject item = GameObject.Find(o.name);

					var neirong = GameObject.Find(o.name+"/content").GetComponent<UILabel>();
					neirong.text = (string)jdItems[i]["回答内容"];
					
					var dizhi= GameObject.Find(o.name+"/address").GetComponent<UILabel>();
					dizhi.text = (string)jdItems[i]["回答地址"];
					var time = GameObject.Find(o.name+"/time").GetComponent<UILabel>();
					time.text = (string)jdItems[i]["回答时间"];
					var tiwenren =GameObject.Find(o.name+"/uid").GetComponent<UILabel>();
					// An answer whose author matches yonghuID's text is labelled "(问题补充)" instead
					// of by name.
					if(jdItems[i]["回答人"].ToString().Trim()==yonghuID.text.Trim())
					{
						tiwenren.text = "(问题补充)";
					}
					else
					{
						tiwenren.text = (string)jdItems[i]["回答人"];
					}
					
					
					var cishu =GameObject.Find(o.name+"/count").GetComponent<UILabel>();
					cishu.text = string.Empty;
					
					
					budianjia xinxi_item =GameObject.Find(o.name).GetComponent<budianjia>();
					xinxi_item.pic_name =(string)jdItems[i]["图片"];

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
			}
			else
				Debug.Log("weizhicuowu");
		}
		else
			Debug.Log("wangluocuo");

		
	}

}
