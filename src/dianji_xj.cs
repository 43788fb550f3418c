using UnityEngine;

/// <summary>
/// Click handler for the xj tab. It gives xj layer 8 and the other three layer 23. It sets s_xj up
/// at y 25 with "shangla" and the other arrows down at -25 with "xiala". It then asks "fljz_xyxx"
/// to reload for type "皮具".
/// </summary>
public class dianji_xj : MonoBehaviour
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
	void Update () {
	
	}
    void OnClick()
    {
        // This halts coroutines on this component only. The other tab scripts are not affected.
        StopAllCoroutines();
        sx.layer = 23;
        gx.layer = 23;
        // After this block, xj is the only one of the four objects on layer 8.
        xj.layer = 8;
        ph.layer = 23;
        s_sx.transform.localPosition = new Vector3(s_sx.transform.localPosition.x, -25, s_sx.transform.localPosition.z);
        s_sx.spriteName = "xiala";
        s_gx.transform.localPosition = new Vector3(s_gx.transform.localPosition.x, -25, s_gx.transform.localPosition.z);
        s_gx.spriteName = "xiala";
        s_xj.transform.localPosition = new Vector3(s_xj.transform.localPosition.x, 25, s_xj.transform.localPosition.z);
        s_xj.spriteName = "shangla";
        s_ph.transform.localPosition = new Vector3(s_ph.transform.localPosition.x, -25, s_ph.transform.localPosition.z);
        s_ph.spriteName = "xiala";
        jizai_xiyixixie j_xyxx = GameObject.Find("fljz_xyxx").GetComponent<jizai_xiyixixie>();
        // leixing is written first because the fl_jz call below runs right away and reads it.
        j_xyxx.leixing = "皮具";
        GameObject.Find("fljz_xyxx").SendMessage("fl_jz");
    }
}
