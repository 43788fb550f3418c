using UnityEngine;

/// <summary>
/// Switches the favourites view to the takeaway tab by highlighting its label, greying the mall
/// label, showing the takeaway list and asking jzsc_wm to reload it.
/// </summary>
public class djjz_wmsc : MonoBehaviour {
    public UILabel wm_l, sc_l;
    public GameObject wm_list, shangcheng_list;

	// Use this for initialization
	void Start () {
	
	}

    void OnClick() {
       
        wm_l.color = new Color(66f / 255f, 208f / 255f, 250f / 255f);
        sc_l.color = new Color(100f / 255f, 100f / 255f, 100f / 255f);

        wm_list.SetActive(true);
        shangcheng_list.SetActive(false);
        StopAllCoroutines();
        // sc_wmjz restarts the takeaway list from page 1.
        GameObject.Find("jzsc_wm").SendMessage("sc_wmjz");
    }
}
