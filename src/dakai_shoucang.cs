using UnityEngine;

public class dakai_shoucang : MonoBehaviour
{
    public GameObject zhuye;
    public GameObject sc_ye;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// This opens the favourites page and simulates a tap on the takeaway tab, so that list loads
    /// first.
    /// </summary>
    void OnClick() {
        sc_ye.SetActive(true);
        GameObject.Find("sc_waimai").SendMessage("OnClick");
        zhuye.SetActive(false);
    }
}
