using UnityEngine;

/// <summary>
/// Closes the submit dialog without sending.
/// </summary>
public class quxiao_kdtj : MonoBehaviour
{
    public GameObject sure_kuaidi;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    void OnClick()
    {
        sure_kuaidi.SetActive(false);
    }
}
