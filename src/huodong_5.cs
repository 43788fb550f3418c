using UnityEngine;

/// <summary>
/// One of the five activity buttons on the home screen (Button_hd1...). dao_guanggao reads content
/// to see whether the activities are loaded and sets tupianjiaza to ask for their pictures.
/// </summary>
public class huodong_5 : MonoBehaviour {
	public string content = string.Empty;
	public bool tupianjiaza;
}
