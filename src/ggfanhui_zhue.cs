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
        // Checked only once, when the component starts, so Escape has an effect only if it is held
        // on that first frame.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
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
