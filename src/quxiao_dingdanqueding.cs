/*
 * Hides the dingdian object when clicked and changes nothing else.
 */
using UnityEngine;

public class quxiao_dingdanqueding : MonoBehaviour
{
    public GameObject dingdian;

    void OnClick()
    {
        dingdian.SetActive(false);
    }
}
