/*
 * Loads the wash-service items for one category into that category's grid, and only fills a grid
 * that is still empty. The coroutine fl_jz picks the grid from leixing. When that grid has no
 * children, it posts a WashList request with the province, city and county read from the
 * diqu_xinxi component. It then builds one tc_xyxx prefab per returned item and fills its labels.
 * Each item's xyx_to_sure child gets the id, name and unit price that the plus, minus and done
 * buttons read later. The tishi and jiazai labels show the loading, empty and failed states.
 */
using UnityEngine;
using System.Collections;

public class jizai_xiyixixie : MonoBehaviour {
    public string xiyixixie;
    public string panding;
    string sheng;
    string shi;
    string xian;
    /// <summary>
    /// Suffix for item object names. It restarts at 1 for each load, so names run leixing+1,
    /// leixing+2 and so on.
    /// </summary>
    int count;
    public string leixing;
    public UILabel tishi;
    public UILabel jiazai;
    /// <summary>
    /// These four grids must be the same objects as UIGrid_sx, UIGrid_gx, UIGrid_xj and UIGrid_ph,
    /// which are found by name below. Items are parented through Find but repositioned through
    /// these fields.
    /// </summary>
    public UIGrid sx_grid;
    public UIGrid gx_grid;
    public UIGrid xj_grid;
    public UIGrid ph_grid;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator fl_jz()
    {
        int item_count;
        // The child count works as a loaded flag, so a non-empty grid is not fetched again. Any
        // leixing outside the four categories sets 3, which also skips the request, so nothing is
        // built for it.
        if (leixing == "水洗")
        {
            item_count = GameObject.Find("UIGrid_sx").transform.childCount;
        }
        else if (leixing == "干洗")
        {
            item_count = GameObject.Find("UIGrid_gx").transform.childCount;
        }
        else if (leixing == "皮具")
        {
            item_count = GameObject.Find("UIGrid_xj").transform.childCount;
        }
        else if (leixing == "其他")
        {
            item_count = GameObject.Find("UIGrid_ph").transform.childCount;
        }
        else
        {
            item_count = 3;
        }
        Debug.Log(item_count);
        if (item_count > 0)
        {
            Debug.Log("aaaaaaaaa");
        }
        else
        {
            jiazai.gameObject.SetActive(true);
            tishi.gameObject.SetActive(false);
            diqu_xinxi diqxx = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
            sheng = diqxx.sheng;
            shi = diqxx.shi;
            xian = diqxx.xian;
            dizhi url = new dizhi();
            WWWForm form = new WWWForm();
            form.AddField("Key", url.key_jiekou);
            form.AddField("Type", "WashList");
            form.AddField("Province", sheng);
            form.AddField("City", shi);
            form.AddField("County", xian);
            form.AddField("Class", leixing);
            // Results are sorted ascending on the ID field and fetched as one page of up to 1000
            // items.
            form.AddField("Field", "社区洗衣ID");
            form.AddField("OrderType", "asc");
            form.AddField("Page", "1");
            form.AddField("PageSize", 1000);
            WWW wq = new WWW(url.jiekou, form);
            yield return wq;
            jiazai.gameObject.SetActive(false);
            if (wq.error == null)
            {
                count = 1;
                // Success is a substring test on the whole reply, so any body containing 200 is
                // parsed as JSON. The items come from its MerMsg array.
                if (wq.text.Contains("200"))
                {
                    LitJson.JsonData jd = LitJson.JsonMapper.ToObject(wq.text);
                    LitJson.JsonData jdItems = jd["MerMsg"];
                    if (jdItems.Count > 0)
                    {
                        for (int i = 0; i < jdItems.Count; i++)
                        {
                            GameObject o = Instantiate(Resources.Load("jiazheng/tc_xyxx")) as GameObject;
                            // The name must be unique in the scene because the child labels below
                            // are looked up by path with GameObject.Find. For leixing 水洗, the
                            // third item becomes 水洗3.
                            o.name = leixing + count;
                            if (leixing == "水洗")
                            {
                                o.transform.parent = GameObject.Find("UIGrid_sx").transform;
                            }
                            else if (leixing == "干洗")
                            {
                                o.transform.parent = GameObject.Find("UIGrid_gx").transform;
                            }
                            else if (leixing == "皮具")
                            {
                                o.transform.parent = GameObject.Find("UIGrid_xj").transform;
                            }
                            else if (leixing == "其他")
                            {
                                o.transform.parent = GameObject.Find("UIGrid_ph").transform;
                            }
                            UILabel name = GameObject.Find(o.name + "/name").GetComponent<UILabel>();
                            name.text = (string)jdItems[i]["商品名称"];
                            UILabel price = GameObject.Find(o.name + "/price_now").GetComponent<UILabel>();
                            price.text = "现价￥ " + (string)jdItems[i]["现价"];
                            UILabel price_yuan = GameObject.Find(o.name + "/price_yuan").GetComponent<UILabel>();
                            price_yuan.text = "原价￥ " + (string)jdItems[i]["原价"];
                            xyx_to_sure xinxi = GameObject.Find(o.name + "/dg_nr").GetComponent<xyx_to_sure>();
                            // Starts at zero so the plus and minus buttons begin from an empty
                            // selection.
                            xinxi.count = 0;
                            xinxi.sp_id = (string)jdItems[i]["社区洗衣ID"];
                            xinxi.sp_name = (string)jdItems[i]["商品名称"];
                            xinxi.sing_price = (string)jdItems[i]["现价"];
                            GameObject item = GameObject.Find(o.name);
                            // Setting transform.parent keeps the world transform, so the local
                            // scale is reset to 1 here. The item is parked far off screen until
                            // the grid repositions it.
                            item.transform.localPosition = new Vector3(1000, 10000, 0);
                            item.transform.localScale = new Vector3(1, 1, 1);
                            count++;
                            if (leixing == "水洗")
                            {
                                // repositionNow makes the grid lay out its children again on its
                                // next update, which moves the new item into place.
                                sx_grid.repositionNow = true;
                            }
                            else if (leixing == "干洗")
                            {
                                gx_grid.repositionNow = true;
                            }
                            else if (leixing == "皮具")
                            {
                                xj_grid.repositionNow = true;
                            }
                            else if (leixing == "其他")
                            {
                                ph_grid.repositionNow = true;
                            }
                        }
                    }
                    else
                    {
                        tishi.gameObject.SetActive(true);
                        tishi.text = "暂无信息";
                    }

                }
                else
                {
                    tishi.gameObject.SetActive(true);
                    tishi.text = "网络错误，请检查网路";
                }
            }
            else
            {
                tishi.gameObject.SetActive(true);
                tishi.text = "网络错误，请检查网路";
            }
            Debug.Log(wq.text);
        }
    }
}
