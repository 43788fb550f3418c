/*
 * Clicking only hides the bohao object and opens nothing.
 */
using UnityEngine;

public class gd_callquxiao : MonoBehaviour
{
    public GameObject bohao;

    void OnClick()
    {
       
        bohao.SetActive(false);
    }
}
