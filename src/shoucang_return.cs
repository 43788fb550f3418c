/*
 * Leaves the favourites page for the main page, either by click or by pressing Escape. Both paths
 * show zhuye and, when a sangegg object exists, set panduanwancheng on its dao_guanggao. They then
 * hide the favourites page.
 */
using UnityEngine;
using System.Collections;

public class shoucang_return : MonoBehaviour {

    public GameObject zhuye;

    public GameObject shoucang_ye;

    void OnClick()
    {
        zhuye.SetActive(true);
        // Cancels any Escape-triggered return still waiting, so the return is not run a second
        // time.
        StopAllCoroutines();

        GameObject panduan_panduan=GameObject.Find("sangegg");
        if(panduan_panduan!=null){
          dao_guanggao GG_dao = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
          GG_dao.panduanwancheng = true;
        }

        shoucang_ye.SetActive(false);
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so one press can start several tuichu
        // runs.
        if (Input.GetKey(KeyCode.Escape))
        {
            StartCoroutine(tuichu());


        }
    }

    IEnumerator tuichu()
    {
        // The switch happens 0.3 seconds after the key press.
        yield return new WaitForSeconds(0.3f);
        zhuye.SetActive(true);
        // Stops the other tuichu runs started while the key was held; this run has no further
        // yield, so it still finishes.
        StopAllCoroutines();

        GameObject panduan_panduan = GameObject.Find("sangegg");
        if (panduan_panduan != null)
        {
            dao_guanggao GG_dao = GameObject.Find("sangegg").GetComponent<dao_guanggao>();
            GG_dao.panduanwancheng = true;
        }

        shoucang_ye.SetActive(false);
    }
}
