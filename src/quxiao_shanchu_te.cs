/*
 * Hides the delete prompt shanchu_tishi and leaves the question untouched.
 */
using UnityEngine;

public class quxiao_shanchu_te : MonoBehaviour {
	public GameObject shanchu_tishi;

	void OnClick()
	{
		shanchu_tishi.SetActive(false);
	}
}
