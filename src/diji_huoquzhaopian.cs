using UnityEngine;


public class diji_huoquzhaopian : MonoBehaviour {


	public UITexture zhappian;
	void OnClick()
	{
		// Stops any coroutines still running on this object before taking a new photo.
		StopAllCoroutines();
		TakePhoto();
	}

	public void TakePhoto() {
		UnitySocial.Instance.TakePhoto(t=>{
			// The callback sets the preview texture; the submit code reads bytes and sfyt, not
			// this texture.
			zhappian.mainTexture = t;				
		});
	}

}
