/*
 * Clicking activates the VIP_call object and changes nothing else.
 */
using UnityEngine;

public class gd_dkVIP : MonoBehaviour
{
    public GameObject VIP_call;

    void OnClick() {
        VIP_call.SetActive(true);

    
    }

}
