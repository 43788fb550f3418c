/*
 * Opens the message list from the community page, but only for a logged-in user, judged by the
 * login flag on the Person_Msg component of "panduandenglu". A logged-in user gets the list shown
 * and the grids UIGrid_sx, UIGrid_gx, UIGrid_xj and UIGrid_ph emptied. After a 0.1 second pause
 * the code blanks three summary labels, fires OnClick on "Button_sx" to reload and hides the
 * community page. OnClick returns IEnumerator so it runs as a coroutine and can pause.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class dakai_xx : MonoBehaviour
{
    public GameObject shequ;
    public GameObject xx_list;
    public UILabel tishi;
    IEnumerator OnClick()
    {
        Person_Msg denglu_judge1 = GameObject.Find("panduandenglu").GetComponent<Person_Msg>();
        if (!denglu_judge1.shifoudenglu)
        {
            tishi.gameObject.SetActive(true);
            // The prompt asks the user to log in or register in the personal centre first.
            tishi.text = "请先到个人中心登陆或注册";
        }
        else
        {

            // GameObject.Find skips inactive objects, so the list is shown before the grids and
            // labels below are looked up by name, in case they sit under it.
            xx_list.SetActive(true);
            GameObject sp_list1 = GameObject.Find("UIGrid_sx");
            if (sp_list1 != null && sp_list1.transform.childCount > 0)
            {
                // Destroy is deferred to the end of the frame, so childCount stays fixed and every
                // child is reached; a grid that is not found is skipped.
                for (int i = 0; i < sp_list1.transform.childCount; i++)
                {
                    GameObject go = sp_list1.transform.GetChild(i).gameObject;
                    DestroyObject(go);
                }
            }

            GameObject sp_list2 = GameObject.Find("UIGrid_gx");
            if (sp_list2 != null && sp_list2.transform.childCount > 0)
            {
                for (int i = 0; i < sp_list2.transform.childCount; i++)
                {
                    GameObject go = sp_list2.transform.GetChild(i).gameObject;
                    DestroyObject(go);
                }
            }

            GameObject sp_list3 = GameObject.Find("UIGrid_xj");
            if (sp_list3 != null && sp_list3.transform.childCount > 0)
            {
                for (int i = 0; i < sp_list3.transform.childCount; i++)
                {
                    GameObject go = sp_list3.transform.GetChild(i).gameObject;
                    DestroyObject(go);
                }
            }

            GameObject sp_list4 = GameObject.Find("UIGrid_ph");
            if (sp_list4 != null && sp_list4.transform.childCount > 0)
            {
                for (int i = 0; i < sp_list4.transform.childCount; i++)
                {
                    GameObject go = sp_list4.transform.GetChild(i).gameObject;
                    DestroyObject(go);
                }
            }
            // Lets a frame pass so the deferred destroys have finished before the refresh button
            // rebuilds a list.
            yield return new WaitForSeconds(0.1f);
            UILabel zong_shu = GameObject.Find("z_fs").GetComponent<UILabel>();
            UILabel zong_jia = GameObject.Find("z_zj").GetComponent<UILabel>();
            UILabel z_fh = GameObject.Find("z_fh").GetComponent<UILabel>();
            zong_shu.text = string.Empty;
            zong_jia.text = string.Empty;
            z_fh.text = string.Empty;
            GameObject.Find("Button_sx").SendMessage("OnClick");
            shequ.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
