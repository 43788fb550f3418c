/*
 * Plus button on a cart row. It adds one to the row's count label and forwards a click to
 * "Button_zengjia" under the source object named wutiname. The two counts rise together.
 */
using UnityEngine;

public class gwl_djzengjia : MonoBehaviour
{
    public UILabel shuliang;
    public string wutiname;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void OnClick() {
        // Trim is applied before parsing, so surrounding spaces in the label do not make int.Parse
        // fail.
        shuliang.text = (int.Parse(shuliang.text.Trim()) + 1).ToString();
        GameObject.Find(wutiname + "/Button_zengjia").SendMessage("OnClick");
    }
}
