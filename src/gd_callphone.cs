/*
 * Clicking opens a tel: URL to start a call, then hides bohao.
 */
using UnityEngine;

public class gd_callphone : MonoBehaviour
{
    public GameObject bohao;

    void OnClick() {
        Application.OpenURL("tel:4000000000");
        bohao.SetActive(false);
    }
}
