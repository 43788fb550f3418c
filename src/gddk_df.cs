/*
 * Clicking opens a fixed web page through the platform URL handler.
 */
using UnityEngine;

public class gddk_df : MonoBehaviour
{

    void OnClick()
    {
        Application.OpenURL("http://a.app.qq.com/o/simple.jsp?pkgname=com.WelleDex.WelleDex");

    }
}
