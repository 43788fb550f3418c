/*
 * Opens the shangchengyg page and hides grzx when clicked.
 */
using UnityEngine;

public class grzx_shangchengyigou : MonoBehaviour
{
    public GameObject grzx;
    public GameObject shangchengyg;

    void OnClick()
    {
        shangchengyg.SetActive(true);
        grzx.SetActive(false);
    }
    void Update()
    {

    }
}
