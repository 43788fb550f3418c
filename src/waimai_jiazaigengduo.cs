/*
 * Adds the next batch of waimai rows to waimai_UIGrid, continuing the item numbering from 16 after
 * the first 15 placed by waimai_moren. zongshuo is the total that waimai_moren sets. While more
 * than 15 rows remain, jzgengduo adds 15 of them and a new zc_jzgd load-more row; otherwise it
 * adds only the rest.
 */
using UnityEngine;
using System.Collections;

public class waimai_jiazaigengduo : MonoBehaviour {

	public int zongshuo;
	public int yijiazai;
	public UIGrid grid;
	int count = 16;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator jzgengduo(){
		// Rows left = zongshuo - count + 1; with zongshuo 40 and count 16 that is 25, so 15 are
		// added and count ends at 31, giving y = -(29*220+160) = -6540 for the new load-more row.
		if (zongshuo - count + 1 > 15) {
			for (int i=0; i<15; i++) {
				GameObject o=(GameObject)Instantiate(Resources.Load("waimai"));
				o.name="item"+count;
				o.transform.parent=GameObject.Find("waimai_UIGrid").transform;
				GameObject item=GameObject.Find(o.name);
				item.transform.localPosition=new Vector3(1000,10000,0);
				item.transform.localScale=new Vector3(1,1,1);
				count++;
				grid.repositionNow=true;
			}
			Debug.Log ("count"+count);
			yield return new WaitForSeconds(0.01f);
			GameObject jzgd=(GameObject)Instantiate(Resources.Load("wm_zc_jzgd"));
			jzgd.name="zc_jzgd";
			jzgd.transform.parent=GameObject.Find("waimai_UIGrid").transform;
			GameObject zc_jzgd=GameObject.Find(jzgd.name);
			int y=-((count-2)*220+160);
			zc_jzgd.transform.localPosition=new Vector3(0,y,0);
			zc_jzgd.transform.localScale=new Vector3(1,1,1);
		}else{
			// aa fixes the starting value because count grows inside the loop; with zongshuo 20
			// and count 16 the loop adds 5 rows, item16 to item20.
			int aa=count;
			for(int i=0;i<(zongshuo-aa+1);i++){
				GameObject o=(GameObject)Instantiate(Resources.Load("waimai"));
				o.name="item"+count;
				o.transform.parent=GameObject.Find("waimai_UIGrid").transform;
				GameObject item=GameObject.Find(o.name);
				item.transform.localPosition=new Vector3(1000,10000,0);
				item.transform.localScale=new Vector3(1,1,1);
				count++;
				grid.repositionNow=true;
			}
		}
	}
}
