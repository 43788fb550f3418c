/*
 * Clicking sets the first child label to a loading text and sends user_yg_jzgd to the object named
 * user_yg_jzgd.
 */
using UnityEngine;

public class wmdd_djjzgd : MonoBehaviour
{

    void OnClick()
    {
        //点击加载更多
        UILabel txt = gameObject.GetComponentInChildren<UILabel>();
        txt.text = "正在加载……";
        GameObject.Find("user_yg_jzgd").SendMessage("user_yg_jzgd");
    }
}
