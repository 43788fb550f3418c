/*
 * Leaves the workplace page for home, either on click or about 0.2 seconds after Escape. Both
 * paths show home, set panduanwancheng on sangegg's dao_guanggao when that object is found, and
 * hide the workplace page.
 */
using UnityEngine;
using System.Collections;

public class zhichang_zhuye : MonoBehaviour {
    public GameObject zhichang;
    public GameObject zhuye;

	
    void Update()
    {
        if(Input.GetKey(KeyCode.Escape))
        {
               // A coroutine starts on every frame Escape is held. The first one to finish calls
               // StopAllCoroutines, which cancels the others still waiting.
               StartCoroutine(tuichu());
        }
	}
    void OnClick()
    {
        zhuye.SetActive(true);
        StopAllCoroutines();
        // GameObject.Find returns null when sangegg is absent or inactive, so the flag is set only
        // when it is found.
        GameObject aaaaa = GameObject.Find("sangegg");
        if (aaaaa != null)
        {
            dao_guanggao gg_jz = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            gg_jz.panduanwancheng = true;
        }
        zhichang.SetActive(false);
    }
    IEnumerator tuichu()
    {
        yield return new WaitForSeconds(0.2f);
        zhuye.SetActive(true);
        StopAllCoroutines();
        GameObject aaaaa = GameObject.Find("sangegg");
        if (aaaaa != null)
        {
            dao_guanggao gg_jz = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            gg_jz.panduanwancheng = true;
        }
        zhichang.SetActive(false);
    }
}
