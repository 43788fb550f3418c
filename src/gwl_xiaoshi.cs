using UnityEngine;

public class gwl_xiaoshi : MonoBehaviour
{
    public GameObject gwl;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick ()
    {
        gwl.SetActive(false);
	}
}
