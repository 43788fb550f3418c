using UnityEngine;

public class toanother : MonoBehaviour
{
    public GameObject chengong;
    public GameObject another;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Swaps panels: the other panel is shown before this one is hidden.
    /// </summary>
    void OnClick()
    {
        another.SetActive(true);
        chengong.SetActive(false);
    }
}
