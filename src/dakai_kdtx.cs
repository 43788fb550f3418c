using UnityEngine;


/// <summary>
/// Opens the reminder page and resets its scroll panel to the top.
/// </summary>
public class dakai_kdtx : MonoBehaviour
{
    public GameObject kudizhuye;
    public GameObject tixingye;
    public UIPanel weizhi;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnClick()
    {
        
        tixingye.SetActive(true);
        // Offset and position move by the same 53 units in opposite directions, which keeps the
        // clipped content in view.
        weizhi.clipOffset = new Vector2(0, -53);
        weizhi.gameObject.transform.localPosition = new Vector3(0, 53);
        kudizhuye.SetActive(false);
       
    }
}
