/*
 * On click, posts an adlist request with a fixed province, city and county and a count of 4 to the
 * address held by dizhi, and only logs the reply.
 */
using UnityEngine;
using System.Collections;


public class ceshi_guanggao_list : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        StartCoroutine(jiazai_gg());
    }
    IEnumerator jiazai_gg(){
        dizhi url = new dizhi();
        WWWForm form = new WWWForm();
        form.AddField("Type",  "adlist");
        form.AddField("Key", url.key_jiekou);
        form.AddField("Province", "河南省");
        form.AddField("City", "许昌市");
        form.AddField("County", "魏都区");
        form.AddField("Count", "4");
        WWW wq=new WWW(url.jiekou,form);
        yield return wq;
        Debug.Log(wq.text);
    }
}
