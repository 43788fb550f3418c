/*
 * Loads the next page of the user's saved shops into an NGUI grid. jzgd advances page, posts a
 * usercollect request for up to 15 entries and removes the previous load-more row. It then
 * instantiates one list item per returned entry, filling its labels and shoucang_wmitem fields
 * from the entry's keys. When a full page of 15 comes back, a new load-more row named
 * wmsc_jzgditem is appended at the end, so the next page can be requested the same way.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;

public class wmsc_jzgd : MonoBehaviour
{
    public UIGrid grid;
    public int page = 1;
    /// <summary>
    /// Counter for item names: each created item is named item plus this value, starting at item16.
    /// </summary>
    public int count = 16;

    // Use this for initialization
    void Start () {
	}

    // Update is called once per frame
    void Update () {
	
	}
	IEnumerator jzgd()
    {
		// Bumped before the request, so the first call fetches page 2; the first page is expected
		// to be loaded elsewhere, and a network failure steps it back.
		page ++;
		//获取判断登录的脚本调用登录玩家的名字
		Person_Msg user_msg=GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        //获取URl
		dizhi url=new dizhi();
		//穿件表单
		WWWForm form=new WWWForm();
		//申明需要传递的值
		form.AddField("key",url.key_jiekou);
		form.AddField("type","usercollect");
        form.AddField("uid", user_msg.username);
		form.AddField ("power", 3);
		form.AddField ("Field","id");
		form.AddField ("OrderType","Desc");
		form.AddField ("Page",page);
		form.AddField ("PageSize",15);
		//发起请求
		WWW wq=new WWW(url.jiekou,form);
		yield return wq;
        // The old "load more" row is destroyed once the reply arrives; on a network failure it
        // stays, so the page can be asked again.
        GameObject wmscjzgd = GameObject.Find ("wmsc_jzgditem");
        if (wmscjzgd != null && wq.error == null)
        {
            Destroy (wmscjzgd);
        }
		//判断是否请求成功
		if(wq.error==null)
        {
            Debug.Log(wq.text);
            //获取是否有此人的信息
             if(wq.text.Contains("200"))
             {
                //将网络上获取到的json数据反序列化
				JsonData jd=JsonMapper.ToObject(wq.text);
            
                JsonData jdItems=jd["MerList"];
            	// A reply with no entries or more than 15 creates nothing. Because the old
            	// load-more row is already gone, no new one appears either.
            	if(jdItems.Count<=15&&jdItems.Count>0)
                {
					//循环生成
                    for (int i=0;i<jdItems.Count;i++)
                    {
						GameObject o = (GameObject)Instantiate(Resources.Load("shoucang/shoucang_wm"));
						// The lookups below find children through GameObject.Find with this name,
						// so it must be unique in the scene or the wrong item gets filled.
						o.name = "item" + count;
						o.transform.parent=GameObject.Find("UIGrid_scwm").transform;
						//获取预设体的位置
						GameObject item=GameObject.Find(o.name);
						//获取预设体的组件
						UILabel dian_name=GameObject.Find(o.name+"/dianming").GetComponent<UILabel>();
						//获取json对象单个元素里面的名字
						string dianming=(string)jdItems[i]["店名"];
						dianming = dianming.Replace("&nbsp;", " ");
						dian_name.text = dianming;
						
						UILabel neirong=GameObject.Find(o.name+"/neirong").GetComponent<UILabel>();
						string shangjiajianjie=(string)jdItems[i]["商家简介"];
						neirong.text=shangjiajianjie;
                            
                        //起送价格
                        //是否配送
                        string panduan_peisong= (string)jdItems[i]["是否配送"];
                        string qisong_price = string.Empty;
						//判断是否配送
						if (panduan_peisong.Contains("否"))
                        {
							//获取起送价格
							if((string)jdItems[i]["配送费"]==string.Empty)
                            {
								qisong_price="配送费￥0"+(string)jdItems[i]["配送费"]+"元/";
                            }
							else
                            {
								qisong_price="配送费￥"+(string)jdItems[i]["配送费"]+"元/";
                            }
                        }
						else
                        {
							qisong_price=(string)jdItems[i]["起送价格"];
							//判断是不是空
							if(qisong_price==string.Empty)
                            {
								qisong_price="0元起送"+"/";
                            }
							else
							{
								qisong_price=qisong_price+"元起送/";
                            }
                        }

						UILabel huodong=GameObject.Find(o.name+"/hd").GetComponent<UILabel>();
						// A 是否配送 value containing 否 puts the delivery-fee text in the hd label;
						// any other value shows the free-delivery text.
						if(panduan_peisong.Contains("否"))
                        {
							string peisong_count=(string)jdItems[i]["配送费"];
							huodong.text="商家不支持配送，配送费"+peisong_count;
                        }
						else
						{
							huodong.text="商家免费配送";
                        }
						UILabel diqu=GameObject.Find(o.name+"/diqu").GetComponent<UILabel>();
						diqu.text=(string)jdItems[i]["县区"];


						//用来跳转界面将数据带回新的界面并且赋值的脚本
						shoucang_wmitem sjdp_neirong=GameObject.Find(o.name).GetComponent<shoucang_wmitem>();
						sjdp_neirong.sj_name=(string)jdItems[i]["商家用户名"];
						sjdp_neirong.tu_name=(string)jdItems[i]["图片"];
						sjdp_neirong.qisongjia=(string)jdItems[i]["起送价格"];
						sjdp_neirong.sj_tel=(string)jdItems[i]["手机"];
						sjdp_neirong.quantianbiaozhi=(string)jdItems[i]["全天营业"];
						sjdp_neirong.shifo_peisong=(string)jdItems[i]["是否配送"];
						sjdp_neirong.peisong_price=(string)jdItems[i]["配送费"];

						sjdp_neirong.shangjia_ID=(string)jdItems[i]["商家ID"];
							
							


						//限制预设体的位置
						item.transform.localPosition=new Vector3(1000,10000,0);
						//限制预设体的大小
						item.transform.localScale=new Vector3(1,1,1);
						//计数赋值
						count ++;
						//UIGrid重新赋值
						grid.repositionNow = true;
						// Each item is first parked at (1000,10000), and repositionNow lets UIGrid
						// move it into its slot. The item then receives sj_sjnrjz by SendMessage
						// with the default option, which expects a receiver.
						GameObject.Find (o.name).SendMessage ("sj_sjnrjz");
                    }
                }
                //开始设置页面加载
                if (jdItems.Count==15)
                {
					// The short wait lets a frame pass before the load-more row is added and
					// measured.
					yield return new WaitForSeconds (0.01f);
					GameObject jzgd = (GameObject)Instantiate(Resources.Load("shoucang/wmsc_jzgd"));
					jzgd.name = "wmsc_jzgditem";
					
					jzgd.transform.parent=GameObject.Find("UIGrid_scwm").transform;
					//获取预设体的位置
					GameObject zc_jzgd=GameObject.Find(jzgd.name);


					// The row's y comes from the grid's child count, which includes the new row.
					// With 16 children, y = -(16-2)*200-145 = -2945, stepping 200 per child.
					GameObject sp_list=GameObject.Find("UIGrid_scwm");
					//获取子物体的数量
					int zishu=sp_list.transform.childCount;
					//根据子物体的数量决定y值
					int y=-(zishu-2)*200-145;
							
							
					//设置加载更多的大小
					zc_jzgd.transform.localScale =new Vector3(1,1,1);
					//设置加载跟多的缩小
					zc_jzgd.transform.localPosition =new Vector3(0,y,0);

                }
            }
    }
        else
        {
            page--;
        }
}
}
