using UnityEngine;

/// <summary>
/// No members; it has no behaviour of its own.
/// </summary>
public class chajia_dianji : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
