/*
 * Clicking hides the gengxin panel without opening the update link.
 */
using UnityEngine;

public class gengxinquxiao : MonoBehaviour {
    public GameObject gengxin;

    void Update()
    {
        
    }
    void OnClick()
    {
        gengxin.SetActive(false);
    }
}
