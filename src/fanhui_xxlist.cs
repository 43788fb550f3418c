/*
 * Leaves the order form and returns to the xx_list page, on click or on Escape. Both paths do the
 * same reset. The pickup-time label goes back to grey prompt text, the address input is cleared,
 * day_time is hidden, xx_list is shown and order_down is hidden.
 */
using UnityEngine;
using System.Collections;

public class fanhui_xxlist : MonoBehaviour
{
    public GameObject xx_list;
    public GameObject order_down;
    public UILabel xunshi;
    public UIInput address;
    public GameObject day_time;
    

	void OnClick()
    {
        xunshi.color = Color.grey;
        xunshi.text = "请选择取件时间";
        address.value = string.Empty;
        day_time.SetActive(false);
        xx_list.SetActive(true);
        order_down.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held. A held Escape therefore starts one fanhui
        // coroutine per frame. Each applies the same reset, so the end state is the same.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());
        }
    }
    IEnumerator fanhui()
    {
        // The reset runs 0.2 seconds after the key press, not at once.
        yield return new WaitForSeconds(0.2f);
        xunshi.color = Color.grey;
        xunshi.text = "请选择取件时间";
        address.value = string.Empty;
        day_time.SetActive(false);
        xx_list.SetActive(true);
        order_down.SetActive(false);
    }


}
