/*
 * Shows either the logged-in panel, labelled "ID:" plus the username, or the logged-out panel,
 * hiding the other, from the shared Person_Msg login flag.
 */
using UnityEngine;

public class jz_sqzhuye : MonoBehaviour
{
    public GameObject yidenglu;
    public GameObject weidenglu;
    public UILabel denglu_ID;
    void chushihua()
    {
        Person_Msg a = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();

        if (a.shifoudenglu == true)
        {
            yidenglu.SetActive(true);
            denglu_ID.text = "ID:" + a.username;
            weidenglu.SetActive(false);
        }
        else
        {
            weidenglu.SetActive(true);
            yidenglu.SetActive(false);
        }
    }
}
