/*
 * Leaves the order list for the order car view, on a tap or 0.2 seconds after Update sees Escape.
 */
using UnityEngine;
using System.Collections;

public class gwclist_ordercar : MonoBehaviour {
    public GameObject orderlist;
    public GameObject ordercar;


    void OnClick()
    {
        ordercar.SetActive(true);
        orderlist.SetActive(false);

    }

	// Update is called once per frame
    //检测返回按钮操作
	void Update () {
        //检测返回按钮
        if (Input.GetKey(KeyCode.Escape))
        {
            // A held Escape starts a coroutine on every frame, but each one makes the same switch.
            StartCoroutine(fanhui());
        }
	}

    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(0.2f);
        ordercar.SetActive(true);
        orderlist.SetActive(false);
    }
}
