/*
 * Shows the login page and sets panduanzifu on the "Button_Login" denglu component to "sqzhuye".
 * It then hides the community page.
 */
using UnityEngine;

public class sqfw_denglu : MonoBehaviour
{

    public GameObject shequ;
    public GameObject dengluye;
    void OnClick()
    {
        dengluye.SetActive(true);
        denglu sqdengl = GameObject.Find("Button_Login").GetComponent<denglu>();
        sqdengl.panduanzifu = "sqzhuye";
        shequ.SetActive(false);
    }
}
