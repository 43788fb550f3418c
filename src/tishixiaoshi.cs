using UnityEngine;

/// <summary>
/// Hides this popup once more than 1.2 s of being shown has accumulated. t is reset, so the next
/// showing gets the full time again.
/// </summary>
public class tishixiaoshi : MonoBehaviour {
    public float t;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (gameObject.active)
        {
            t = t + Time.deltaTime;
            if (t > 1.2f)
            {
                gameObject.SetActive(false); t = 0;               
            }
        }
	}
}
