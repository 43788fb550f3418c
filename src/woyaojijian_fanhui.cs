/*
 * Returns from the woyaojijian page to jijian_shouye by showing the latter and then hiding the
 * former.
 */
using UnityEngine;
using System.Collections;

public class woyaojijian_fanhui : MonoBehaviour
{
    public GameObject woyaojijian;
    public GameObject jijian_shouye;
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
        jijian_shouye.SetActive(true);
        woyaojijian.SetActive(false);
    }
    IEnumerator tuichu()
    {
        yield return new WaitForSeconds(0.2f);
        jijian_shouye.SetActive(true);
        woyaojijian.SetActive(false);
    }
	
}
