using UnityEngine;

public class waimai_zc_djjzgd : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{}

	void OnClick ()
	{
		GameObject.Find ("wamai_jzgd").SendMessage ("jzgengduo");
		// Unlike the other load-more buttons, this one is destroyed after a single click.
		Destroy (this.gameObject);
	}
}
