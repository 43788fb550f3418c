/*
 * Minus button on a cart row. If the row count is above 1, it lowers the count by one and forwards
 * a click to "jianshao" under the source item named wutiname. At exactly 1, it forwards the click,
 * removes the row and asks "UIGrid_gwl" to run shuxin.
 */
using UnityEngine;

public class gwl_djjianshao : MonoBehaviour
{
    public UILabel shuliang;
    public string wutiname;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void OnClick() {
        
        // int.Parse throws on non-numeric label text. At 1 the row is removed, not shown as 0.
        if (int.Parse(shuliang.text.Trim()) == 1)
        {
            GameObject.Find(wutiname + "/jianshao").SendMessage("OnClick");
            GameObject.Destroy(this.gameObject.transform.parent.gameObject);
            // Destroy is deferred to the end of the frame, so the parent chain is still readable
            // here after the call above.
            GameObject aa = GameObject.Find(this.gameObject.transform.parent.transform.parent.name);
            if (aa != null)
            {
                GameObject.Find("UIGrid_gwl").SendMessage("shuxin");
            }
        }
        else {
            shuliang.text = (int.Parse(shuliang.text) - 1).ToString();
            GameObject.Find(wutiname + "/jianshao").SendMessage("OnClick");
        }
    }
}
