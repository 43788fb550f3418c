/*
 * Minus button for one item, the reverse of zj_shu. It lowers the item's count and the shared
 * totals in z_fs and z_zj, and hides the count and minus sign once the count reaches zero.
 */
using UnityEngine;

public class js_shu : MonoBehaviour {
    public UILabel shuliang;
    public GameObject jianhao;
    public xyx_to_sure xinxi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        UILabel z_count = GameObject.Find("z_fs").GetComponent<UILabel>();
        UILabel z_jiaqian = GameObject.Find("z_zj").GetComponent<UILabel>();
        UILabel z_danwei = GameObject.Find("z_fh").GetComponent<UILabel>();
        // The label must hold a number of at least 1. At 1 the count drops to 0 and the label and
        // minus sign are hidden.
        if (int.Parse(shuliang.text.Trim()) == 1)
        {
            xinxi.count = 0;
            shuliang.text = "0";
            shuliang.gameObject.SetActive(false);
            jianhao.SetActive(false);
        }
        else
        {
            int aa = int.Parse(shuliang.text.Trim());
            aa--;
            xinxi.count = aa;
            shuliang.text = aa.ToString();
        }
        // When the last serving is removed, the totals are cleared and the cart window is hidden
        // if it is active. Otherwise the unit price is subtracted: 51 minus 25.5 leaves 25.5.
        if (int.Parse(z_count.text.Trim()) == 1)
        {
            z_count.text = string.Empty;
            z_jiaqian.text = string.Empty;
            z_danwei.text = string.Empty;
            GameObject bbb = GameObject.Find("Window Panel_gwl");
            if (bbb != null)
            {
                bbb.SetActive(false);
            }
        }
        else
        {
            z_count.text = (int.Parse(z_count.text.Trim()) - 1).ToString();
            z_jiaqian.text = (float.Parse(z_jiaqian.text.Trim()) - float.Parse(xinxi.sing_price)).ToString();
        }

    }
}
