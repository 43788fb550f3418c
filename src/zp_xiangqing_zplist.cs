using UnityEngine;

/// <summary>
/// Back button from job details: shows the job list again and hides the details panel.
/// </summary>
public class zp_xiangqing_zplist : MonoBehaviour {
    public GameObject zp_xiangqing;
    public GameObject zp_list;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        
    }
    void OnClick()
    {
        zp_list.SetActive(true);
        zp_xiangqing.SetActive(false);
    }
}
