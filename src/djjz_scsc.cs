/*
 * Switches the favourites view to the mall tab: it highlights the mall label in blue, greys the
 * takeaway label, shows the mall list and asks jzsc_sc to reload it.
 */
using UnityEngine;

public class djjz_scsc : MonoBehaviour {
    public UILabel wm_l, sc_l;
    public GameObject wm_list, shangcheng_list;

	// Use this for initialization
	void Start () {
	
	}

    void OnClick()
    {
       
        sc_l.color = new Color(66f / 255f, 208f / 255f, 250f / 255f);
        wm_l.color = new Color(100f / 255f, 100f / 255f, 100f / 255f);

        StopAllCoroutines();

        shangcheng_list.SetActive(true);
        wm_list.SetActive(false);

        // sc_scjz restarts the mall list from page 1.
        GameObject.Find("jzsc_sc").SendMessage("sc_scjz");
    }
}
