using UnityEngine;
using System.Collections;

public class shuaxin_grid : MonoBehaviour
{
    public UIGrid grid;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Called by message after a cart row is removed. The delay lets the Destroy finish, and
    /// toggling the grid forces it to lay out again.
    /// </summary>
    IEnumerator shuxin() {
        yield return new WaitForSeconds(0.15f);
        grid.repositionNow = true;
        grid.gameObject.SetActive(false);
        grid.gameObject.SetActive(true);

    }


}
