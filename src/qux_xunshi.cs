using UnityEngine;

public class qux_xunshi : MonoBehaviour
{
    public GameObject xunshi;
	// Use this for initialization
	void Start () {
	
	}
	void OnClick() {
        xunshi.SetActive(false);
    }
}
