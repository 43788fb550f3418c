using UnityEngine;

/// <summary>
/// Per-item data. count is kept in step by zj_shu and js_shu and read by xuanze_wangcheng.
/// </summary>
public class xyx_to_sure : MonoBehaviour {
    public int count;
    public string sp_name;
    public string sp_id;
    public string sing_price;
    public string totle_price;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
