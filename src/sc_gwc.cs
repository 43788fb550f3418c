/*
 * Delete button: it sends delete_good to each selected row, found by its GameObject name, and
 * counts unselected rows; when that count is zero, the empty-cart hint shows.
 */
using UnityEngine;

public class sc_gwc : MonoBehaviour {
	public UILabel tishi;

	void Start () {
		
	}
	
	void Update () {

	}
	
	void OnClick(){
		gwcitem[] ui_text =GameObject.Find("UIGrid_gwc").GetComponentsInChildren<gwcitem>();
		int sul = 0;
		foreach( gwcitem p in ui_text){
			if(p.xuanze){
				GameObject.Find(p.gameObject.name).SendMessage("delete_good");
			}else{
				sul++;
			}
		}
		if(sul==0){
			tishi.gameObject.SetActive (true);
			tishi.text="购物车为空";
		}
	}
}
