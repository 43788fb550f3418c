using UnityEngine;

public class zhuye_daoshangjia : MonoBehaviour
{
    public GameObject zhuye;
    public GameObject shangjiazhongxin;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Opens the merchant center and hides the home page.
    /// </summary>
    void OnClick()
    {
        shangjiazhongxin.SetActive(true);
        zhuye.SetActive(false);
    }
}
