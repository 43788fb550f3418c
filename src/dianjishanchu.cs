/*
 * On click, sends the parent row's detail ID and name to daikaishanchu, then has it open the
 * delete panel.
 */
using UnityEngine;

public class dianjishanchu : MonoBehaviour
{

    void OnClick()
    {

        userhave_yhq_dj uu = GameObject.Find(gameObject.transform.parent.name).GetComponent<userhave_yhq_dj>();
        daikaishanchu h = GameObject.Find("dakaishanchu").GetComponent<daikaishanchu>();
        h.yhqID = uu.mingxiID;
        h.wutiname = gameObject.transform.parent.name;
        GameObject.Find("dakaishanchu").SendMessage("ak_shanchu");
    }
}
