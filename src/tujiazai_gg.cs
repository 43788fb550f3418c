using UnityEngine;

public class tujiazai_gg : MonoBehaviour {
	public UITexture uit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GameObject wenzi=GameObject.Find("wenzi1");
		UILabel label=GameObject.Find(wenzi.name).GetComponent<UILabel>();
		// With label y 0, label height 40 and texture height 200, the result is -240, then +10
		// gives -230. This runs every frame.
		float posY=wenzi.transform.localPosition.y-label.height-uit.height;
		gameObject.transform
			.localPosition=new Vector3(0,posY+10,0);
	}
}
