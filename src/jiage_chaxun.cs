using UnityEngine;
using System;
using System.Security.Cryptography;
/// <summary>
/// Estimates the parcel price from the weight typed in.
/// </summary>
public class jiage_chaxun : MonoBehaviour {

	public UIInput zhongliang;//中量
	public UILabel aaasafa;//赋值
	
	
	public BoxCollider zijide;//自己查询按钮
	public UIButton zj;
	
	public UILabel tishi_xianshi;
	

	
	public GameObject jieg;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (zhongliang.value.Trim() == string.Empty){
			zijide.enabled = false;
			zj.defaultColor = Color.grey;
		}
		else if(pandingshuzi(zhongliang.value.Trim())){
			zijide.enabled = true;
			zj.defaultColor = Color.red;

		}else{
			zijide.enabled = false;
			zj.defaultColor = Color.grey;
		}
		
		
	}
	/// <summary>
	/// Pricing rule: up to 1 gives 9, and each extra unit adds 2. For example, a weight of 3 gives
	/// 9+(3-1)*2 = 13.
	/// </summary>
	void OnClick(){
		
		jieg.SetActive(true);
		if(!pandingshuzi(zhongliang.value.Trim())){
			tishi_xianshi.gameObject.SetActive(true);
			tishi_xianshi.text = "暂不支持该查询";
			aaasafa.text=string.Empty;
		}else{
			// float.Parse cannot fail here, because the input has already passed the number check.
			float jihuojiega = float.Parse(zhongliang.value.Trim());
			float chezuihou=0;
			// Weights of 100000 or more get the same "not supported" hint as invalid input.
			if(jihuojiega<100000){
				if(jihuojiega <= 1){
					chezuihou = 9;
				}else{
					// A fractional part rounds up to the next half or whole unit. For example, 2.3
					// and 2.5 become 2.5 and 2.7 becomes 3.
					int jjj=(int)jihuojiega;
					if(jihuojiega-jjj>0&&jihuojiega-jjj<=0.5f){
						jihuojiega = (int)jihuojiega+0.5f;
					}else if(jihuojiega-jjj>= 0.5f&&jihuojiega-jjj<1){
						jihuojiega = (int)jihuojiega+1;
					}else{
						jihuojiega = (int)jihuojiega;
						
					}
					chezuihou = 9+(jihuojiega-1)*2;
				}
			// Sender-paid and receiver-paid prices are always shown equal.
			tishi_xianshi.gameObject.SetActive(false);
			aaasafa.text = "\r\n寄付：人民币"+chezuihou+"\n\r到付：人民币"+chezuihou;
			}else{
				tishi_xianshi.gameObject.SetActive(true);
				tishi_xianshi.text = "暂不支持该查询";
				aaasafa.text=string.Empty;
			}
		}
		
		
	}
	
	/// <summary>
	/// Returns true only if every character is from 0 to 9 but for one decimal point. An empty string
	/// returns true.
	/// </summary>
	private bool pandingshuzi(string aaaa){
		char[] aas = aaaa.ToCharArray();
		foreach(char xxaa in aas){
			if((xxaa<'0' || xxaa>'9') && xxaa!='.'){
				return false;
			}
		}
		return aaaa.IndexOf('.')==aaaa.LastIndexOf('.') && aaaa!=".";
	}
}
