/*
 * Plain holder of server addresses and the request key, each exposed read-only; callers create a
 * new instance wherever they need one.
 */
using UnityEngine;

public class dizhi  {
	string url = "http://203.0.113.1:80/Vesion/hpv1.4.ashx";//请求网址
	string t_url = "http://203.0.113.1:80/upload/";//图片请求网址
	string bbt_url="http://203.0.113.1:80/imgload/";//玻璃图片接口
	string key = "YOUR_API_KEY";//请求网址钥匙

	//更新地址
	string gengxin="http://203.0.113.1:80/gengxin/123.xml";

	//广告地址
	string guanggao="http://203.0.113.1:80/guanggao/";

	//图片地址
	string goods_pic="http://203.0.113.1:80/upload/";

	/// <summary>
	/// Form requests are posted here, with key_jiekou sent as the Key field, as ceshi_kuaidi does.
	/// </summary>
	public string jiekou{
		get{return url ;}
		
	}
	public string tu_jiekou{
		get{return t_url;}
		
	}
	public string key_jiekou{
		get{return key;}
		
	}
	public string bpic_jiekou{
		get{return bbt_url;}
	}
	public string gengxin_jiekou{
		get{return gengxin;}
	}
	public string guanggao_jiekou{
		get{return guanggao;}
	}

	public string goodspics{
		get{return goods_pic;}
	}

}
