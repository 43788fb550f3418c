/*
 * Clicking opens gengxin_url, which gengxin_banben fills from the update response.
 */
using UnityEngine;

public class dakai_gengxin : MonoBehaviour {
    public string gengxin_url;

    void Start()
    {

    }
    void Update()
    {

    }

    void OnClick()
    {
        Application.OpenURL(gengxin_url);
    }
}
