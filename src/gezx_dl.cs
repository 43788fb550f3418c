/*
 * Clicking shows the dl panel, sets panduanzifu to "grzx" on the denglu component of its
 * Button_Login child, then hides grzx. dl is activated first so that the name path resolves
 * through Find.
 */
using UnityEngine;

public class gezx_dl : MonoBehaviour {
    public GameObject grzx;
    public GameObject dl;
    void Start()
    {
      
    }

    void Update()
    {
    }

    void OnClick()
    {
        dl.SetActive(true);
        denglu panduan = GameObject.Find(dl.name + "/Button_Login").GetComponent<denglu>();
        panduan.panduanzifu = "grzx";
        grzx.SetActive(false);
       
    }
}
