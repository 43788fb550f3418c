using UnityEngine;

public class daodenglu : MonoBehaviour
{
    public GameObject Login;
    public GameObject tijiaodingdan;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Opens login from the order screen.
    /// </summary>
    void OnClick()
    {
        // Login is activated first, since GameObject.Find skips inactive objects.
        Login.SetActive(true);
        denglu dengl = GameObject.Find("UI Root_Login/Button_Login").GetComponent<denglu>();
        // Tells the login button this request came from the order flow.
        dengl.panduanzifu = "wm_order";
        tijiaodingdan.SetActive(false);
    }
}
