using UnityEngine;

/// <summary>
/// Leaves the jobs section and returns to the home page.
/// </summary>
public class dao_zhichang : MonoBehaviour {
    public GameObject zhuye;
    public GameObject zhichang;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        zhichang.SetActive(false);
        zhuye.SetActive(true);
    }
}
