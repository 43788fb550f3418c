/*
 * Holds pingjiaId and wutiname for a pending deletion; dksc shows shanchutishi.
 */
using UnityEngine;

public class daikai_shanchu : MonoBehaviour {
	public GameObject shanchutishi;
	public string pingjiaId;
	public string wutiname;
	void dksc()
	{
	shanchutishi.SetActive(true);
	}
}
