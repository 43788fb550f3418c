/*
 * On Start, places this sprite in one of three columns chosen by shumu (1, 4, 7 left; 2, 5, 8
 * middle; 3, 6, 9 right). When zp_bj is wider than the fixed width/height ratio, the side columns
 * move outward and every column widens the sprite to 260. Other shumu values leave it untouched.
 */
using UnityEngine;

public class panduanweizhi : MonoBehaviour {
	public UITexture zp_bj;
	public int shumu;
	// Use this for initialization
	void Start () {
		if(shumu==1||shumu==4||shumu==7){
			// Example: a 300x400 texture gives 0.75, above the threshold, so the sprite goes to x
			// = -266 at width 260; a 200x400 one gives 0.5 and goes to x = -240.
			if((float)zp_bj.width/(float)zp_bj.height>0.5703125f){								
				gameObject.transform.localPosition=new Vector3(-266f,transform.localPosition.y,transform.localPosition.z);
				UISprite sp=GetComponent<UISprite>();
				sp.width=260;
			}else{
				gameObject.transform.localPosition=new Vector3(-240f,transform.localPosition.y,transform.localPosition.z);
			}	
		}else if(shumu==2||shumu==5||shumu==8){
			if((float)zp_bj.width/(float)zp_bj.height>0.5703125f){											
				UISprite sp=GetComponent<UISprite>();
				sp.width=260;
			}else{
				gameObject.transform.localPosition=new Vector3(0f,transform.localPosition.y,transform.localPosition.z);
			}

		}else if(shumu==3||shumu==6||shumu==9){
			if((float)zp_bj.width/(float)zp_bj.height>0.5703125f){										
				gameObject.transform.localPosition=new Vector3(266f,transform.localPosition.y,transform.localPosition.z);
				UISprite sp=GetComponent<UISprite>();
				sp.width=260;
			}else{
				gameObject.transform.localPosition=new Vector3(240f,transform.localPosition.y,transform.localPosition.z);
			}	
		}		  	   	  
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
