using UnityEngine;

public class shuaxin_zhuandong : MonoBehaviour {
    float zhuanqian;
    /// <summary>
    /// Degrees per second around Z, scaled by deltaTime so the speed does not depend on frame rate.
    /// </summary>
    int zhuanshu = -150;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(gameObject.activeSelf)
        {
            gameObject.transform.Rotate(0, 0, Time.deltaTime * zhuanshu);
        }
	}
}
