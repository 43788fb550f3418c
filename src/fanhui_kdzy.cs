/*
 * Returns from tingxinfye to kuaidizhuye, at once on click or 0.2 seconds after Escape.
 */
using UnityEngine;
using System.Collections;

public class fanhui_kdzy : MonoBehaviour
{
    public GameObject kuaidizhuye;
    public GameObject tingxinfye;

    // Update is called once per frame
    void Update()
    {
        // GetKey stays true while the key is held, so each such frame starts another delayed
        // switch.
        if (Input.GetKey(KeyCode.Escape))
        {

            StartCoroutine(fanhui());
        }
    }
    void OnClick()
    {
        kuaidizhuye.SetActive(true);
        tingxinfye.SetActive(false);
    }
    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(0.2f);
        kuaidizhuye.SetActive(true);
        tingxinfye.SetActive(false);
    }
}
