using UnityEngine;

public class dao_pinglun : MonoBehaviour
{
    public GameObject pinglunye;
    public GameObject scyglist;
    public string goodid;
    public string goodname;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Opens the review page, hands goodid to the submit button's sc_goodspltj, then hides the
    /// purchase list.
    /// </summary>
    void daopinglun()
    {
        pinglunye.SetActive(true);
        // GameObject.Find only finds active objects, so the review page is activated first.
        sc_goodspltj pingjia = GameObject.Find("Button_stijiao").GetComponent<sc_goodspltj>();
        pingjia.id = goodid;
        scyglist.SetActive(false);

    }
}
