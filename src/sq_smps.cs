/*
 * Opens the community order form only for a logged-in user. Login is read from
 * Person_Msg.shifoudenglu on "panduandenglu". If not logged in, it shows a login prompt in tishi.
 * If logged in, it shows tijiaoye, sends chushihua to "sq_tjorder" and hides shequ_ye.
 */
using UnityEngine;

public class sq_smps : MonoBehaviour
{
    public GameObject shequ_ye;
    public GameObject tijiaoye;
    public UILabel tishi;
    void OnClick()
    {
        Person_Msg p_msg =GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        if (p_msg.shifoudenglu == false)
        {
            tishi.gameObject.SetActive(true);
            tishi.text = "请先到个人中心登陆";
            // Returning here leaves the community page visible, with the prompt shown on it.
            return;
        }
        else {
            tijiaoye.SetActive(true);
            GameObject.Find("sq_tjorder").SendMessage("chushihua");
            shequ_ye.SetActive(false);
        }
    }
    void Update () {
	
	}
}
