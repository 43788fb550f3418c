/*
 * Start and Update are empty, so the component adds no behaviour of its own.
 */
using UnityEngine;

public class gd_bbxx : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {
       
    }
}
