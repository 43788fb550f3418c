using UnityEngine;
using System.Collections;

/// <summary>
/// Holds three fixed-name banner downloads (gg_1, gg_2, gg_3.png); each sets its wangcheng flag
/// only on success.
/// </summary>
public class gaogao_jizai_tupian : MonoBehaviour {
	private bool wangcheng1;
	private bool wangcheng2;
	private bool wangcheng3;
	public UITexture texture1;
	public UITexture texture2;
	public UITexture texture3;
	
	private Texture t1;
	private Texture t2;
	private Texture t3;
	void Start () {
	
	}
	
	void Update () {
	
	}
	/// <summary>
	/// Receives the "jiazai_gg_Pic" message on sangegg and has its dao_guanggao reload the banners,
	/// as the other returns to the home page do.
	/// </summary>
	void jiazai_gg_Pic(){
		dao_guanggao gg_jz = GetComponent<dao_guanggao>();
		gg_jz.panduanwancheng = true;
	}
	IEnumerator gg_1_jiazai(){
		dizhi url=new dizhi();
		WWW w1 = new WWW (url.guanggao_jiekou+"/gg_1.png");
		yield return w1;
		if (w1.error == null) {
			t1=w1.texture;
			wangcheng1=true;
		}
	}
	IEnumerator gg_2_jiazai(){
		dizhi url=new dizhi();
		WWW w1 = new WWW (url.guanggao_jiekou+"/gg_2.png");
		yield return w1;
		if (w1.error == null) {
			t2=w1.texture;
			wangcheng2=true;
		}
	}
	
	IEnumerator gg_3_jiazai(){
		dizhi url=new dizhi();
		WWW w1 = new WWW (url.guanggao_jiekou+"/gg_3.png");
		yield return w1;
		if (w1.error == null) {
			t3=w1.texture;
			wangcheng3=true;
		}
	}
}
