using UnityEngine;

public class dk_smps : MonoBehaviour
{
    public UILabel tishi;

    /// <summary>
    /// Placeholder for a section that is not open yet.
    /// </summary>
    void OnClick()
    {
        tishi.gameObject.SetActive(true);
        tishi.text = "即将开放，尽请期待";
    }

    // Update is called once per frame
    void Update()
    {

    }
}
