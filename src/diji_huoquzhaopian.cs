using UnityEngine;


public class diji_huoquzhaopian : MonoBehaviour {


	public UITexture zhappian;
	public tijiao_bangbang tupian_chuli;
	void OnClick()
	{
		// Stops any coroutines still running on this object before taking a new photo.
		StopAllCoroutines();
		TakePhoto();
	}

	public void TakePhoto() {
		UnitySocial.Instance.TakePhoto(t=>{
			// The callback sets the preview texture and hands its PNG bytes to the submit code.
			zhappian.mainTexture = t;				
			tupian_chuli.bytes = ((Texture2D)t).EncodeToPNG();
			tupian_chuli.sfyt = true;
		});
	}

}
