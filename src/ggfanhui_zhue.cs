using UnityEngine;
using System.Collections;

/// <summary>
/// Returns from announcements to home, and sets panduanwancheng on the sangegg ad object when it
/// exists.
/// </summary>
public class ggfanhui_zhue : MonoBehaviour {
    public GameObject zhueye;
    public GameObject gg_ye;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // A held key restarts the wait, so the page switches once, after the key is let go.
        if (Input.GetKey(KeyCode.Escape))
        {
            StopAllCoroutines();
            StartCoroutine(fanhui());
        }
	
	}
    void OnClick()
    {
        zhueye.SetActive(true);
        GameObject aaaaa = GameObject.Find("sangegg");
        if (aaaaa != null)
        {
            dao_guanggao gg_jz = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            gg_jz.panduanwancheng = true;
        }
        gg_ye.SetActive(false);
    }
    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(0.2f);
        zhueye.SetActive(true);
        GameObject aaaaa = GameObject.Find("sangegg");
        if (aaaaa != null)
        {
            dao_guanggao gg_jz = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            gg_jz.panduanwancheng = true;
        }
        gg_ye.SetActive(false);
    }
}
