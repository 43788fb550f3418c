/*
 * Serves the two payment buttons. The clicked one sets tijiao_kuaidi.jijianfangshi, which is later
 * posted as Fkfs. ziji and its label turn red, and qita and its label turn grey.
 */
using UnityEngine;

public class jf_df_dianji : MonoBehaviour
{
    public UIButton ziji;
    public UILabel zijideL;

    public UIButton qita;
    public UILabel qitadeL;
    
    public tijiao_kuaidi aaaa;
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
        // Only the object named Button_jifu picks the first value; any other name gets the second.
        if (this.gameObject.name == "Button_jifu")
        {
            aaaa.jijianfangshi = "寄付现结";
           
        }
        else 
        {
            aaaa.jijianfangshi = "到付";
            
        }
        ziji.defaultColor = Color.red;
        zijideL.color = Color.red;

        qita.defaultColor = Color.grey;
        qitadeL.color = Color.grey;
    }
}
