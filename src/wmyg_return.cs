/*
 * Returns from the order list to the grzx page. On click it switches at once; on Escape it shows
 * grzx first and hides the list 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class wmyg_return : MonoBehaviour
{
    public GameObject grzx;
    public GameObject wmyg_list;

    void OnClick()
    {
        grzx.SetActive(true);
        wmyg_list.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fahui());
        }
    }

    IEnumerator fahui()
    {
        grzx.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        wmyg_list.SetActive(false);

    }
}
