/*
 * Clicking only deactivates shanchuqx.
 */
using UnityEngine;

public class shanchuquxiao : MonoBehaviour {
public GameObject shanchuqx;
void OnClick()
{
shanchuqx.SetActive(false);
}
}
