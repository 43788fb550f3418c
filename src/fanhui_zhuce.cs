/*
 * Returns from the wangjimima page to the denglu page, either on a click or after a 0.2 second
 * wait when Escape is pressed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class fanhui_zhuce : MonoBehaviour
{
    public GameObject denglu;
    public GameObject wangjimima;
    // Use this for initialization
    void Start()
    {
        
    }


    // Update is called once per frame
    void Update()
    {
        // Escape starts a new coroutine on every frame it is held; they all set the same two
        // active states, so repeats change nothing further.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(fanhui());
        }
    }
    void OnClick()
    {
        denglu.SetActive(true);
        wangjimima.SetActive(false);
    }
    IEnumerator fanhui()
    {
        yield return new WaitForSeconds(.2f);
        denglu.SetActive(true);
        wangjimima.SetActive(false);
    }
}
