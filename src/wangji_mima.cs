using UnityEngine;

public class wangji_mima : MonoBehaviour
{
    public GameObject denglu;
    public GameObject wangjimima;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnClick()
    {
        wangjimima.SetActive(true);
        // Find only sees active objects, so the forgot-password panel is activated before it is
        // reset.
        GameObject.Find("chushihua").SendMessage("chushihua");
        denglu.SetActive(false);
    }
}
