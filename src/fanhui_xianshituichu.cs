/*
 * While Escape is held, each frame activates the aaaa object; nothing here hides it.
 */
using UnityEngine;

public class fanhui_xianshituichu : MonoBehaviour {

    public GameObject aaaa;
    void Start()
    {

    }

    void Update()
    {
        //返回键
        if (Input.GetKey(KeyCode.Escape))
        {

            aaaa.SetActive(true);
        }
    }
}
