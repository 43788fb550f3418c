/*
 * Hides the assigned shanchu object whenever this object is clicked.
 */
using UnityEngine;

public class NO_shanchu : MonoBehaviour
{
    public GameObject shanchu;

    void OnClick()
    {
        shanchu.SetActive(false);
    }
}
