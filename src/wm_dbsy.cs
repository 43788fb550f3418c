/*
 * Places this object horizontally once, in Start, from its slot and the aspect ratio of zp_bj. It
 * keeps y and z. Wide textures use x = −300, −100, 100, 300 (200 apart); others use −264, −88, 88,
 * 264 (176 apart). Later size changes to zp_bj do not move it.
 */
using UnityEngine;
using LitJson;

public class wm_dbsy : MonoBehaviour {
	/// <summary>
	/// Slot index; each of the four values selects one x position.
	/// </summary>
	public enum dijige{one,two,three,four}
	public dijige shumu;
	public UITexture zp_bj;
	// Use this for initialization
	void Start () {
	 if(shumu==dijige.one){
			 	// Float division: 640×1000 gives 0.64, above the threshold, so slot one goes to
			 	// −300; 560×1000 gives 0.56 and −264.
			 	if((float)zp_bj.width/(float)zp_bj.height>0.5703125f){
					transform.gameObject.transform.localPosition=new Vector3(-300,this.transform.localPosition.y,this.transform.localPosition.z);
				}else{
					transform.gameObject.transform.localPosition=new Vector3(-264,this.transform.localPosition.y,this.transform.localPosition.z);
				}
			}else if(shumu==dijige.two){
			 	if((float)zp_bj.width/(float)zp_bj.height>0.5703125f){
					transform.gameObject.transform.localPosition=new Vector3(-100,this.transform.localPosition.y,this.transform.localPosition.z);
				}else{
					transform.gameObject.transform.localPosition=new Vector3(-88,this.transform.localPosition.y,this.transform.localPosition.z);
				}
			}else if(shumu==dijige.three){
				 if((float)zp_bj.width/(float)zp_bj.height>0.5703125f){
					transform.gameObject.transform.localPosition=new Vector3(100,this.transform.localPosition.y,this.transform.localPosition.z);
				}else{
					transform.gameObject.transform.localPosition=new Vector3(88,this.transform.localPosition.y,this.transform.localPosition.z);
				}
			}else if(shumu==dijige.four){
				if((float)zp_bj.width/(float)zp_bj.height>0.5703125f){
					transform.gameObject.transform.localPosition=new Vector3(300,this.transform.localPosition.y,this.transform.localPosition.z);
				}else{
					transform.gameObject.transform.localPosition=new Vector3(264,this.transform.localPosition.y,this.transform.localPosition.z);
				}
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
