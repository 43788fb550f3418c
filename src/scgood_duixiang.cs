/*
 * Cart entry for one good, shared by the plus and minus buttons.
 */
using UnityEngine;

public class scgood_duixiang : MonoBehaviour {
	public string goodid;
	public string goodname;
	public string singleprice;
	public int count;
}
