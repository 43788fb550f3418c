/*
 * Plus button for one item. It raises the item's count label and its xyx_to_sure count, and shows
 * the count and its minus sign. It then adds one serving and the unit price to the shared totals
 * in z_fs and z_zj.
 */
using UnityEngine;

public class zj_shu : MonoBehaviour {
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
        shuliang.gameObject.SetActive(true);
        jianhao.SetActive(true);
        // An empty label counts as 0, so the first click sets 1.
        if (shuliang.text.Trim() == string.Empty)
        {
            int a = 0;
            a++;
            shuliang.text = a.ToString();
            xinxi.count = a;
        }
        else
        {
            int a = int.Parse(shuliang.text.Trim());
            a++;
            shuliang.text = a.ToString();
            xinxi.count = a;
        }
        UILabel z_count = GameObject.Find("z_fs").GetComponent<UILabel>();
        UILabel z_jiaqian = GameObject.Find("z_zj").GetComponent<UILabel>();
        UILabel z_danwei = GameObject.Find("z_fh").GetComponent<UILabel>();
        z_danwei.text = "份  ￥";
        if (z_count.text.Trim() == string.Empty)
        {
            z_count.text = "1";
            z_jiaqian.text = xinxi.sing_price;
        }
        else
        {
            // Sums are done in float and written back with ToString: 12.5 plus 8 gives 20.5.
            z_jiaqian.text = (float.Parse(z_jiaqian.text.Trim()) + float.Parse(xinxi.sing_price)).ToString();
            z_count.text = (int.Parse(z_count.text.Trim()) + 1).ToString();
        }
    }
}
