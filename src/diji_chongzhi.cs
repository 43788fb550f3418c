/*
 * Clicking shows the tishi label with a not-yet-open notice.
 */
using UnityEngine;

public class diji_chongzhi : MonoBehaviour {
    public UILabel tishi;
    void Start()
    {

    }

    void OnClick() {
        tishi.gameObject.SetActive(true);
        tishi.text = "暂无开放";
    }
}
