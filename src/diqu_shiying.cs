/*
 * Sets this object's horizontal local position once in Start from its slot in a row of three,
 * keeping y and z; slot two is centred at 0 and slots one and three mirror each other.
 */
using UnityEngine;

public class diqu_shiying : MonoBehaviour {
    public UISprite zp_bj;
    public enum dijige
    { one,two,three} ;
    public dijige shumu;
	// Use this for initialization
	void Start () {
        Debug.Log(Application.persistentDataPath);
        if (shumu == dijige.one)
        {
            // The casts to float avoid integer division. For a zp_bj 600 wide and 1000 high, the
            // ratio 0.6 is above the threshold, giving x of -260 for slot one and 260 for slot
            // three; at 500 by 1000 the ratio 0.5 gives -235 and 235.
            if (((float)zp_bj.width / (float)zp_bj.height > 0.5703125f))
            {
                gameObject.transform.localPosition = new Vector3(-260, transform.localPosition.y, transform.localPosition.z);
            }
            else
            {
                gameObject.transform.localPosition = new Vector3(-235, transform.localPosition.y, transform.localPosition.z);
            }
        }
        else if(shumu ==dijige.two)
        {
            gameObject.transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
        }
        else if (shumu ==dijige.three )
        {
            if (((float)zp_bj.width / (float)zp_bj.height > 0.5703125f))
            {
                gameObject.transform.localPosition = new Vector3(260, transform.localPosition.y, transform.localPosition.z);
            }
            else
            {
                gameObject.transform.localPosition = new Vector3(235, transform.localPosition.y, transform.localPosition.z);
            }
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
