/*
 * A clickable notice entry that holds its own title, content and time. On click it copies them
 * into dao_gonggaoxq and only then sends dk_ggxq, so the detail page reads the new values.
 */
using UnityEngine;
using LitJson;
public class dian_gonggao: MonoBehaviour {
    public string title;
    public string content;
    public string time;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        
        dao_gonggaoxq gonggao = GameObject.Find("dao_gonggaoxq").GetComponent<dao_gonggaoxq>();
        gonggao.title = title;
        gonggao.content = content;
        gonggao.time = time;
        GameObject.Find("dao_gonggaoxq").SendMessage("dk_ggxq");
    }
}
