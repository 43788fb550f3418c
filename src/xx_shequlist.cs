/*
 * Returns from the wash list to the community page on click, or 0.2 seconds after Escape is
 * pressed.
 */
using UnityEngine;
using System.Collections;

public class xx_shequlist : MonoBehaviour {
    public GameObject xx_list;
    public GameObject shequ;
    void OnClick()
    {
        shequ.SetActive(true);
        xx_list.SetActive(false);
    }
    void Update()
    {
        // GetKey is true on every frame the key is held, so each held frame starts another delayed
        // swap.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());
        }
    }

    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(0.2f);
        shequ.SetActive(true);
        xx_list.SetActive(false);
    }
}
