/*
 * Click handler for the gx category tab. It moves gx to layer 8 and the other three objects to
 * layer 23. It lifts the s_gx arrow to y 25 with sprite "shangla" and drops the other arrows to
 * -25 with "xiala". It then reloads the list for type "干洗".
 */
using UnityEngine;

public class dianji_ganxi : MonoBehaviour
{
    public GameObject sx;
    public GameObject gx;
    public GameObject xj;
    public GameObject ph;
    public UISprite s_sx;
    public UISprite s_gx;
    public UISprite s_xj;
    public UISprite s_ph;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void OnClick()
    {
        // StopAllCoroutines affects only coroutines started by this component, not those running
        // on the other tab scripts.
        StopAllCoroutines();
        sx.layer = 23;
        gx.layer = 8;
        xj.layer = 23;
        ph.layer = 23;
        // Only the y value changes. Each arrow keeps its current x and z.
        s_sx.transform.localPosition = new Vector3(s_sx.transform.localPosition.x, -25, s_sx.transform.localPosition.z);
        s_sx.spriteName = "xiala";
        s_gx.transform.localPosition = new Vector3(s_gx.transform.localPosition.x, 25, s_gx.transform.localPosition.z);
        s_gx.spriteName = "shangla";
        s_xj.transform.localPosition = new Vector3(s_xj.transform.localPosition.x, -25, s_xj.transform.localPosition.z);
        s_xj.spriteName = "xiala";
        s_ph.transform.localPosition = new Vector3(s_ph.transform.localPosition.x, -25, s_ph.transform.localPosition.z);
        s_ph.spriteName = "xiala";
        jizai_xiyixixie j_xyxx = GameObject.Find("fljz_xyxx").GetComponent<jizai_xiyixixie>();
        // leixing must be set before fl_jz is sent, because SendMessage runs fl_jz at once and it
        // reads the type that is set at that moment.
        j_xyxx.leixing = "干洗";
        GameObject.Find("fljz_xyxx").SendMessage("fl_jz");
    }
}
