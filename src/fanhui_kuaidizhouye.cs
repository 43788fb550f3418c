/*
 * Goes back from woyajijianye to kuaidishouye on click, or 0.2 seconds after Escape. When sangegg
 * is found, it also sets panduanwancheng on that object's dao_guanggao component.
 */
using UnityEngine;
using System.Collections;

public class fanhui_kuaidizhouye : MonoBehaviour
{
    public GameObject kuaidishouye;
    public GameObject woyajijianye;

	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKey(KeyCode.Escape))
         {

             StartCoroutine(tuichu());
         }
	}
    void OnClick()
    {
        kuaidishouye.SetActive(true);
        GameObject ss = GameObject.Find("sangegg");
        // GameObject.Find returns null when sangegg is absent or inactive; the flag is then
        // skipped and the page switch still happens.
        if (ss != null)
        {
            dao_guanggao sss_ss = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            sss_ss.panduanwancheng = true;
        }
        
        woyajijianye.SetActive(false);
    }
    IEnumerator tuichu()
    {
        yield return new WaitForSeconds(0.2f);
        kuaidishouye.SetActive(true);
        GameObject aaaaa = GameObject.Find("sangegg");
        if (aaaaa != null)
        {
            dao_guanggao gg_jz = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            gg_jz.panduanwancheng = true;
        }
        woyajijianye.SetActive(false);
    }
}
