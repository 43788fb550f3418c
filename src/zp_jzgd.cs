/*
 * Appends the next page of job postings to the recruitment list. zp_jiazaimore reads the region
 * from diqu_xinxi and posts a filtered form with the page number and a page size of 15. It then
 * removes the old load-more row or re-enables its collider. On a response containing "200" it
 * cleans HTML tags and entities, parses MerMsg and builds one zp_item per entry. A page of 15 or
 * more also gets a new load-more row; a shorter page gets none. dao_zhaopinye resets fenlei, count
 * and page.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Text.RegularExpressions;
public class zp_jzgd : MonoBehaviour
{
    /// <summary>
    /// Category filter, sent as the Class field; dao_zhaopinye sets it to an empty string.
    /// </summary>
    public string fenlei;
    /// <summary>
    /// The grid is flagged to reposition after each item is added.
    /// </summary>
    public UIGrid grid;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Both are overwritten from diqu_xinxi at the start of each request, so these "0" defaults are
    /// never sent.
    /// </summary>
    private string Province = "0";
    private string City = "0";
    /// <summary>
    /// count gives each item the name "item"+count and only grows here. page is the page number to
    /// request next and goes up by one after each non-empty response.
    /// </summary>
    public int count=16;
    public int page=2;
    IEnumerator zp_jiazaimore()
    {
        // GameObject.Find needs quanjudizhi_xinxi to be active; queding_wzts writes the region
        // read here.
        diqu_xinxi zhengtixinxi = GameObject.Find("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
        Province = zhengtixinxi.sheng;
        City = zhengtixinxi.shi;
         Debug.Log("aaaa");
        dizhi url = new dizhi();
        WWWForm form = new WWWForm();
        form.AddField("Key", url.key_jiekou);
        form.AddField("Type", "EmployMsg");
        form.AddField("Field", "招聘ID");
        form.AddField("OrderType", "Desc");
        form.AddField("Class", fenlei);
        form.AddField("Province", Province);
        form.AddField("City", City);
        form.AddField("County", zhengtixinxi.xian);
        // PageSize is fixed at 15, and the >= 15 test below uses the same number to decide whether
        // another page may follow.
        form.AddField("Page", page);
        form.AddField("PageSize", 15);
        WWW wq = new WWW(url.jiekou, form);
        yield return wq;
        // The old "load more" row is destroyed only on a good response; on a network or server
        // error it stays, and can be tapped again.
        GameObject haizai = GameObject.Find("zp_djjzgd");
        // zp_djjzgd is the same name given to the new load-more row at the end, so each call finds
        // the row the previous call added.
        if (haizai != null && wq.error == null && wq.text.Contains("200"))
        {
            Destroy(haizai);
        }
        else if (haizai != null)
        {
            haizai.GetComponent<BoxCollider>().enabled = true;
        }
        // On any error no items are added and page is unchanged, so the next call asks for the
        // same page again.
        if (wq.error == null)
        {
            Debug.Log(wq.text);
            // Success is judged by "200" appearing anywhere in the body, not by a parsed status
            // field.
            if (wq.text.Contains("200"))
            {
                string canshuo = wq.text;

                //*********************PO转换HTML
                canshuo = canshuo.Replace("<p>", string.Empty);
                canshuo = canshuo.Replace("<div>", string.Empty);
                canshuo = canshuo.Replace("&nbsp;", " ");
                canshuo = canshuo.Replace("</p>", string.Empty);
                canshuo = canshuo.Replace("</div>", string.Empty);
                canshuo = canshuo.Replace("<br/>", "\r");
                canshuo = canshuo.Replace("&hellip;", "…");
                canshuo = canshuo.Replace("&amp;", "&");
                canshuo = canshuo.Replace("&mdash;", "-");
                canshuo = canshuo.Replace("&ldquo;", "“");
                canshuo = canshuo.Replace("&rdquo;", "”");
                // The full stop, the enumeration comma, the middle dot and the degree sign become
                // NGUI bold, subscript or superscript markup, so labels render them with that
                // styling.
                canshuo = canshuo.Replace("。", " [b][sub]。[/sub][/b] ");
                canshuo = canshuo.Replace("、", " [b][sub].[/sub][/b] ");
                canshuo = canshuo.Replace("&middot;", " [b][sup].[/sup][/b] ");
                canshuo = canshuo.Replace("&deg;", " [sup]。[/sup] ");
                // MerMsg is then taken as the array of postings.
                JsonData jd = JsonMapper.ToObject(canshuo);
                JsonData jdItems = jd["MerMsg"];
                // Branches on the item count. With PageSize 15, 1 to 14 items means the last page,
                // so no load-more row is added, while 15 or more adds one. Zero items match
                // neither branch, so nothing is built and page stays the same.
                if (jdItems.Count < 15 && jdItems.Count > 0)
                {
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        // Each item is loaded from Resources, named item+count and parented under
                        // zp_UIGrid_list. Its children are then found by path, for example
                        // "item16/title".
                        GameObject o = (GameObject)Instantiate(Resources.Load("zp_item"));
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("zp_UIGrid_list").transform;
                        // This finds the same object again by name, which relies on no other
                        // active object having that name.
                        GameObject item = GameObject.Find(o.name);
                        UILabel name = GameObject.Find(o.name + "/title").GetComponent<UILabel>();
                        name.text = (string)jdItems[i]["职位名称"];
                        UILabel dianming = GameObject.Find(o.name + "/gs_name").GetComponent<UILabel>();
                        dianming.text = (string)jdItems[i]["县区"] + "   " + (string)jdItems[i]["店名"];
                        UILabel time = GameObject.Find(o.name + "/time").GetComponent<UILabel>();
                        // 发布时间 is split at spaces, and its first part is split on "/"; parts 1 and
                        // 2 form the label. For example, "A/B/C hh:mm" gives "B-C".
                        string[] content = Regex.Split((string)jdItems[i]["发布时间"], " ", RegexOptions.IgnoreCase);
                        string[] time1 = Regex.Split(content[0], "/", RegexOptions.IgnoreCase);
                        time.text = time1[1] + "-" + time1[2];
                        UILabel daiyu = GameObject.Find(o.name + "/xinzi").GetComponent<UILabel>();
                        daiyu.text = (string)jdItems[i]["薪资待遇"];
                        GameObject yanzheng = GameObject.Find(o.name + "/yanzheng");
                        // Trim lets a padded status still match; only "通过" shows the yanzheng
                        // mark.
                        if (jdItems[i]["商家状态"].ToString().Trim() == "通过")
                        {
                            yanzheng.SetActive(true);
                        }
                        else
                        {
                            yanzheng.SetActive(false);
                        }
                        // The full record is stored on the item's zp_item_onclick for the detail
                        // pages. tiaojian is built from headcount, education and experience, so 3,
                        // 本科 and 1年 give "招3人/本科/经验1年".
                        zp_item_onclick canshu = GameObject.Find(o.name).GetComponent<zp_item_onclick>();
                        canshu.gongsi_name = (string)jdItems[i]["店名"];
                        canshu.zhiweiname = (string)jdItems[i]["职位名称"];
                        canshu.fulidaiyu = (string)jdItems[i]["福利待遇"];
                        canshu.tiaojian = "招" + (string)jdItems[i]["招聘人数"] + "人" + "/" + (string)jdItems[i]["学历"] + "/经验" + (string)jdItems[i]["工作经验"];
                        canshu.dizhi = (string)jdItems[i]["工作地点"];
                        canshu.zhiweimiaoshu = (string)jdItems[i]["职位描述"];
                        canshu.gongsijieshao = (string)jdItems[i]["公司介绍"];
                        canshu.hangye = (string)jdItems[i]["所属行业"];
                        canshu.xinzi = (string)jdItems[i]["薪资待遇"];
                        canshu.guimo = (string)jdItems[i]["公司规模"];
                        canshu.tel = (string)jdItems[i]["联系电话"];
                        canshu.lianxiren = (string)jdItems[i]["联系人"];
                        canshu.gongsixingzhi = (string)jdItems[i]["公司性质"];
                        canshu.zp_id = (string)jdItems[i]["招聘ID"];
                        // The item is placed far off screen and given a scale of 1; the grid
                        // reposition flagged next moves it into its row.
                        item.transform.localPosition = new Vector3(1000, 10000, 0);
                        item.transform.localScale = new Vector3(1, 1, 1);
                        // Names stay unique across pages: 15 items starting at count 16 are named
                        // item16 to item30, leaving count at 31.
                        count++;
                        grid.repositionNow = true;
                    }
                    page++;
                }
                else if(jdItems.Count >= 15)
                {
                    yield return new WaitForSeconds(0.01f);
                    // Builds each item the same way as the short-page branch.
                    for (int i = 0; i < jdItems.Count; i++)
                    {
                        GameObject o = (GameObject)Instantiate(Resources.Load("zp_item"));
                        o.name = "item" + count;
                        o.transform.parent = GameObject.Find("zp_UIGrid_list").transform;
                        GameObject item = GameObject.Find(o.name);
                        UILabel name = GameObject.Find(o.name + "/title").GetComponent<UILabel>();
                        name.text = (string)jdItems[i]["职位名称"];
                        UILabel dianming = GameObject.Find(o.name + "/gs_name").GetComponent<UILabel>();
                        dianming.text = (string)jdItems[i]["县区"] + "   " + (string)jdItems[i]["店名"];
                        UILabel time = GameObject.Find(o.name + "/time").GetComponent<UILabel>();
                        string[] content = Regex.Split((string)jdItems[i]["发布时间"], " ", RegexOptions.IgnoreCase);
                        string[] time1 = Regex.Split(content[0], "/", RegexOptions.IgnoreCase);
                        time.text = time1[1] + "-" + time1[2];
                        UILabel daiyu = GameObject.Find(o.name + "/xinzi").GetComponent<UILabel>();
                        daiyu.text = (string)jdItems[i]["薪资待遇"];
                        GameObject yanzheng = GameObject.Find(o.name + "/yanzheng");
                        if (jdItems[i]["商家状态"].ToString().Trim() == "通过")
                        {
                            yanzheng.SetActive(true);
                        }
                        else
                        {
                            yanzheng.SetActive(false);
                        }
                        zp_item_onclick canshu = GameObject.Find(o.name).GetComponent<zp_item_onclick>();
                        canshu.gongsi_name = (string)jdItems[i]["店名"];
                        canshu.zhiweiname = (string)jdItems[i]["职位名称"];
                        canshu.fulidaiyu = (string)jdItems[i]["福利待遇"];
                        canshu.tiaojian = "招" + (string)jdItems[i]["招聘人数"] + "人" + "/" + (string)jdItems[i]["学历"] + "/经验" + (string)jdItems[i]["工作经验"];
                        canshu.dizhi = (string)jdItems[i]["工作地点"];
                        canshu.zhiweimiaoshu = (string)jdItems[i]["职位描述"];
                        canshu.gongsijieshao = (string)jdItems[i]["公司介绍"];
                        canshu.hangye = (string)jdItems[i]["所属行业"];
                        canshu.xinzi = (string)jdItems[i]["薪资待遇"];
                        canshu.guimo = (string)jdItems[i]["公司规模"];
                        canshu.tel = (string)jdItems[i]["联系电话"];
                        canshu.lianxiren = (string)jdItems[i]["联系人"];
                        canshu.gongsixingzhi = (string)jdItems[i]["公司性质"];
                        canshu.zp_id = (string)jdItems[i]["招聘ID"];
                        item.transform.localPosition = new Vector3(1000, 10000, 0);
                        item.transform.localScale = new Vector3(1, 1, 1);
                        count++;
                        grid.repositionNow = true;
                    }
                    page++;
                    yield return new WaitForSeconds(0.01f);
                    // A new load-more row is created under the grid, using the name that the next
                    // call looks up.
                    GameObject jzgd = (GameObject)Instantiate(Resources.Load("zp_jzgd"));
                    jzgd.name = "zp_djjzgd";
                    jzgd.transform.parent = GameObject.Find("zp_UIGrid_list").transform;
                    GameObject zp_jzgd = GameObject.Find(jzgd.name);
                    GameObject sp_list = GameObject.Find("zp_UIGrid_list");
                    int zishu = sp_list.transform.childCount;
                    // Places the row using 165 units per child, leaving out two children, and then
                    // 129 more. For example, 30 items plus this row give childCount 31 and y =
                    // -(29*165) - 129 = -4914.
                    int y = (-(zishu - 2) * 165-129);
                    zp_jzgd.transform.localScale = new Vector3(1, 1, 1);
                    zp_jzgd.transform.localPosition = new Vector3(0, y, 0);
                }
            }
            else
            {
                Debug.Log("未知错误！");
            }
        }
        else
        {
            Debug.Log("网络错误！");
        }
    }
}
