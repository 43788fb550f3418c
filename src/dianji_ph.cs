using UnityEngine;

/// <summary>
/// Click handler for the ph category tab. It gives ph layer 8 and the other three objects layer 23.
/// It raises the s_ph arrow to y 25 with "shangla" and lowers the other arrows to -25 with "xiala".
/// It then reloads the shared list on "fljz_xyxx" for type "其他".
/// </summary>
public class dianji_ph : MonoBehaviour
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
    void Update()
    {

    }
    void OnClick()
    {
        // This stops only this component's own coroutines. Coroutines on the sibling tab handlers
        // keep running.
        StopAllCoroutines();
        sx.layer = 23;
        gx.layer = 23;
        xj.layer = 23;
        // Layer 8 marks the chosen tab. The other three go to layer 23, so exactly one of the four
        // holds layer 8 after any tab click.
        ph.layer = 8;
        s_sx.transform.localPosition = new Vector3(s_sx.transform.localPosition.x, -25, s_sx.transform.localPosition.z);
        s_sx.spriteName = "xiala";
        s_gx.transform.localPosition = new Vector3(s_gx.transform.localPosition.x, -25, s_gx.transform.localPosition.z);
        s_gx.spriteName = "xiala";
        s_xj.transform.localPosition = new Vector3(s_xj.transform.localPosition.x, -25, s_xj.transform.localPosition.z);
        s_xj.spriteName = "xiala";
        s_ph.transform.localPosition = new Vector3(s_ph.transform.localPosition.x, 25, s_ph.transform.localPosition.z);
        s_ph.spriteName = "shangla";
        jizai_xiyixixie j_xyxx = GameObject.Find("fljz_xyxx").GetComponent<jizai_xiyixixie>();
        // Set leixing before sending fl_jz, since the message runs at once and uses whatever type
        // is stored then.
        j_xyxx.leixing = "其他";
        GameObject.Find("fljz_xyxx").SendMessage("fl_jz");
    }
}
