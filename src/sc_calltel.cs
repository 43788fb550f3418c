/*
 * Dials the shop's phone from the order screen and hides the call dialog. A value longer than 15
 * characters keeps only its first 11.
 */
using UnityEngine;

public class sc_calltel : MonoBehaviour {
public jiazai_gwllist aaa;
public GameObject dhgn;

	void OnClick ()
	{
	string tel=aaa.shop_tel ;
			if(tel.Length>15)
			{tel=	tel.Substring(0,11);
			}
			Application.OpenURL("tel:"+tel.Trim());	
			dhgn.SetActive(false);
	}
	void Update () {
	
	}
}
