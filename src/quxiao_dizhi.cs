/*
 * Cancels the region prompt: on click it only hides wzts and saves nothing.
 */
using UnityEngine;

public class quxiao_dizhi : MonoBehaviour {
    public GameObject wzts;
    void OnClick()
    {
        wzts.SetActive(false);
    }
    void Update()
    { }
}
