/*
 * Click coroutine that opens or closes the cart list gwlist. The label shuliang decides which.
 * When shuliang is empty, or the list is already shown, or the count is not above 0, the list is
 * hidden. Otherwise the list opens. Every xyx_to_sure under "UI Root_sqxd" with count > 0 is
 * written as JSON into json, then read back. One row prefab is built per entry under "UIGrid_gwl".
 * The collider ziji_de is off for the whole run so repeated clicks cannot start overlapping runs.
 * Each exit path turns it back on.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System; 
using LitJson; 

public class dianji_gwl : MonoBehaviour
{
    public GameObject gwlist;
    public UIGrid grid;
    public string json;
    public UILabel shuliang;
    public BoxCollider ziji_de;
    public UIPanel panel;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    
    }
    IEnumerator OnClick()
    {
        // Any branch that leaves this method must turn the collider back on, or the button stops
        // taking clicks.
        ziji_de.enabled = false;
        if (shuliang.text.Trim() == string.Empty)
        {
            gwlist.SetActive(false);
            ziji_de.enabled = true;
            yield break;
        }
        // The right-hand side is checked only when the list is hidden. int.Parse throws if the
        // label holds non-numeric text. Because that throw happens before the collider is
        // re-enabled, the button would stay disabled.
        if (gwlist.activeSelf == false && int.Parse(shuliang.text.Trim())>0)
        {
            if (gwlist.activeSelf)
            {
                gwlist.SetActive(false);
                ziji_de.enabled = true;
                yield break;
            }
                    gwlist.SetActive(true);
                    GameObject sp_list = GameObject.Find("UIGrid_gwl");
                    // The panel position and clipOffset move by opposite amounts, as NGUI
                    // scrolling does. This returns the view to one fixed scroll position each time
                    // the list opens.
                    panel.gameObject.transform.localPosition = new Vector3(0, -857.0759f, 0);
                    panel.clipOffset = new Vector2(0,  857.2f);
                    if (sp_list.transform.childCount > 0)
                    {
                        // Destroy only takes effect at the end of the frame, so childCount does
                        // not shrink during this loop and every old row gets visited.
                        for (int i = 0; i < sp_list.transform.childCount; i++)
                        {
                            GameObject go = sp_list.transform.GetChild(i).gameObject;
                            GameObject.Destroy(go);
                        }

                    }
                    // The wait lets the destroyed rows really leave the scene. New rows reuse the
                    // names item1, item2 and so on, and the GameObject.Find path lookups below
                    // would otherwise risk matching an old row.
                    yield return new WaitForSeconds(0.2f);


                        StringBuilder sb = new StringBuilder();
                        var writer = new JsonWriter(sb);
                        writer.WriteObjectStart();
                        writer.WritePropertyName("OrderList");
                    writer.WriteArrayStart();
                    // GetComponentsInChildren without an argument returns only components on
                    // active objects. Items under hidden parents are left out.
                    xyx_to_sure[] orders = GameObject.Find("UI Root_sqxd").GetComponentsInChildren<xyx_to_sure>();
                    foreach (xyx_to_sure a in orders)
                    {
                        if (a.count > 0)
                        {
                                writer.WriteObjectStart();
                                writer.WritePropertyName("MSG_Name");
                                writer.Write(a.sp_name);   
                                writer.WritePropertyName("MSGID");
                                writer.Write(a.sp_id);
                                writer.WritePropertyName("msgcount");
                                writer.Write(a.count);
                                writer.WritePropertyName("singeprice");
                                writer.Write(a.sing_price);
                                writer.WritePropertyName("wutiname");
                                Debug.Log(a.transform.parent.name);
                                // The parent's name is stored as wutiname. The row's plus and
                                // minus buttons later use it to find the source item and forward
                                // clicks to it.
                                writer.Write(a.transform.parent.name);
                                writer.WriteObjectEnd();
                        }
                             
                    }

                    writer.WriteArrayEnd();
                    writer.WriteObjectEnd();

                        json = sb.ToString();
                        Debug.Log(json);
                        JsonData jd;
                        // The JSON built above is parsed straight back. Rows are filled from these
                        // parsed values, not from the components.
                        jd = JsonMapper.ToObject(json);
                        JsonData jdItems = jd["OrderList"];
                        // count starts at 1, so the first row is "item1" and the third is "item3".
                        // These names build every child path used below.
                        int count = 1;

                        for (int i = 0; i < jdItems.Count; i++)
                        {

                            GameObject o = (GameObject)GameObject.Instantiate(Resources.Load("jiazheng/xyxx_gwl"));
                            o.transform.parent = GameObject.Find("UIGrid_gwl").transform;
                            o.name = "item" + count;
                            UILabel name = GameObject.Find(o.name + "/name").GetComponent<UILabel>();
                            name.text = (string)jdItems[i]["MSG_Name"];
                            UILabel price = GameObject.Find(o.name + "/price").GetComponent<UILabel>();
                            price.text = "￥ "+(string)jdItems[i]["singeprice"];
                            UILabel sl = GameObject.Find(o.name + "/shuliang").GetComponent<UILabel>();
                            // msgcount goes through ToString and int.Parse so the label shows a
                            // plain integer whatever JsonData type the value holds.
                            sl.text = int.Parse(jdItems[i]["msgcount"].ToString()).ToString();
                            gwl_djzengjia zengjia = GameObject.Find(o.name + "/Button_zengjia").GetComponent<gwl_djzengjia>();
                            zengjia.wutiname = (string)jdItems[i]["wutiname"];
                            gwl_djjianshao jianshao = GameObject.Find(o.name + "/jianshao").GetComponent<gwl_djjianshao>();
                            jianshao.wutiname = (string)jdItems[i]["wutiname"];
                            GameObject items = GameObject.Find(o.name);
                     
                            // Each new row is parked far away and reset to scale 1. repositionNow
                            // makes the grid lay the rows out on its next update.
                            items.transform.localPosition = new Vector3(1000, 10000, 0);
                            items.transform.localScale = new Vector3(1, 1, 1);
                            count++;
                            grid.repositionNow = true;
                        }
                        ziji_de.enabled = true;      

        }
        else
        {
            // This branch runs when the list is already shown or the count is 0 or less. It closes
            // the list.
            gwlist.SetActive(false);
            ziji_de.enabled = true;
        }
            }

  
}
