/*
 * Toggles the dropdown xialaxianshi and swaps the arrow sprite to match its new state.
 */
using UnityEngine;

public class title_xianshi : MonoBehaviour
{
    public GameObject xialaxianshi;
    public UISprite shang_xia;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void OnClick()
    {
        // activeSelf ignores the parents, so the toggle follows this object's own flag.
        if (!xialaxianshi.activeSelf)
        {
            xialaxianshi.SetActive(true);
            shang_xia.spriteName = "箭头向上";
        }
        else 
        {
            xialaxianshi.SetActive(false);
            shang_xia.spriteName = "下拉箭头";
        }
    }
    
}
