using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class JobsQaTests : JobTest
{
	/// <summary>
	/// Objects both scenes need: the Person_Msg holder, and the region object whose xianshixianqu
	/// field points at its child label.
	/// </summary>
	const string Start = @"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
";

	/// <summary>
	/// Same scene format as the account tests: ! starts an object hidden and name.field=path wires
	/// a script field. zhuye is the visible page at start; inside zc, the list shows while the
	/// search and detail parts start hidden.
	/// </summary>
	const string Jobs = Start + @"
zhuye
zhuye/Button_zhichang BoxCollider dao_zhaopinye dao_zhaopinye.zhuye=zhuye dao_zhaopinye.zhaopin=zc
!zc
zc/zp_jzgd zp_jzgd zp_jzgd.grid=zc/zp_list/panel/zp_UIGrid_list
zc/zplist_to_zpContent zplist_to_zpye zplist_to_zpye.zp_list=zc/zp_list zplist_to_zpye.zp_Content=zc/xq
zc/zp_list
zc/zp_list/jiazai_zp jiazai_zhaopin jiazai_zhaopin.grid=zc/zp_list/panel/zp_UIGrid_list jiazai_zhaopin.xilaliebiao=zc/zp_list/panel jiazai_zhaopin.tishi=zc/zp_list/tishi jiazai_zhaopin.shuaxin_tishi=zc/zp_list/shuaxin
zc/zp_list/panel UIPanel
zc/zp_list/panel/zp_UIGrid_list UIGrid
!zc/zp_list/tishi UILabel
!zc/zp_list/shuaxin
zc/zp_list/fenlei BoxCollider dianjifenleijiazai_zp dianjifenleijiazai_zp.ziji=zc/zp_list/fenlei/Label
zc/zp_list/fenlei/Label UILabel UILabel.text=餐饮
zc/zp_list/Button_return BoxCollider dao_zhichang dao_zhichang.zhuye=zhuye dao_zhichang.zhichang=zc
zc/zp_list/input UIInput
zc/zp_list/Button_search BoxCollider zp_search zp_search.shuru=zc/zp_list/input zp_search.zp_list=zc/zp_list zp_search.search_list=zc/search
!zc/search
zc/search/jiazai_search_zp zp_search_jz zp_search_jz.grid=zc/search/panel/zpsearch_UIGrid_list zp_search_jz.xilaliebiao=zc/search/panel zp_search_jz.shuaxin=zc/search/shuaxin zp_search_jz.tishi=zc/search/tishi
zc/search/panel UIPanel
zc/search/panel/zpsearch_UIGrid_list UIGrid
!zc/search/tishi UILabel
!zc/search/shuaxin
zc/search/Button_list BoxCollider zp_search_zplist zp_search_zplist.search_list=zc/search zp_search_zplist.zhaopin_list=zc/zp_list
zc/search/Button_return BoxCollider zhichangsearch_return zhichangsearch_return.searchList=zc/search zhichangsearch_return.zhaopinList=zc/zp_list
!zc/xq
zc/xq/zp_xinxiContent zpxiangqing_xinxi
zc/xq/Button_zwxq BoxCollider button_zhiweixiangqing button_zhiweixiangqing.list_zhiwei=zc/xq/panel/zw button_zhiweixiangqing.list_gongsi=zc/xq/panel/gs button_zhiweixiangqing.zijide=zc/xq/Button_zwxq/Label button_zhiweixiangqing.qita=zc/xq/Button_gsjs/Label button_zhiweixiangqing.aaa=zc/xq/panel button_zhiweixiangqing.bbbb=zc/xq/panel button_zhiweixiangqing.xinxi=zc/xq/zp_xinxiContent button_zhiweixiangqing.zhiwei_name=zc/xq/panel/zw/name button_zhiweixiangqing.xinzi=zc/xq/panel/zw/xinzi button_zhiweixiangqing.gs_name=zc/xq/panel/zw/gs button_zhiweixiangqing.Address=zc/xq/panel/zw/dizhi button_zhiweixiangqing.tiaojian=zc/xq/panel/zw/tiaojian button_zhiweixiangqing.fulidaiyu=zc/xq/panel/zw/fuli button_zhiweixiangqing.zhiweimiaoshu=zc/xq/panel/zw/miaoshu
zc/xq/Button_zwxq/Label UILabel
zc/xq/Button_gsjs BoxCollider button_gongsijieshao button_gongsijieshao.list_zhiwei=zc/xq/panel/zw button_gongsijieshao.list_gongsi=zc/xq/panel/gs button_gongsijieshao.zijide=zc/xq/Button_gsjs/Label button_gongsijieshao.qita=zc/xq/Button_zwxq/Label button_gongsijieshao.aaa=zc/xq/panel button_gongsijieshao.bbbb=zc/xq/panel button_gongsijieshao.xinxi=zc/xq/zp_xinxiContent button_gongsijieshao.gongsi_name=zc/xq/panel/gs/name button_gongsijieshao.guimo=zc/xq/panel/gs/guimo button_gongsijieshao.xingzhi=zc/xq/panel/gs/xingzhi button_gongsijieshao.hangye=zc/xq/panel/gs/hangye button_gongsijieshao.dizhi=zc/xq/panel/gs/dizhi button_gongsijieshao.gongsijieshao=zc/xq/panel/gs/jieshao
zc/xq/Button_gsjs/Label UILabel
zc/xq/panel UIPanel
zc/xq/panel/zw/name UILabel
zc/xq/panel/zw/xinzi UILabel
zc/xq/panel/zw/gs UILabel
zc/xq/panel/zw/dizhi UILabel
zc/xq/panel/zw/tiaojian UILabel
zc/xq/panel/zw/fuli UILabel
zc/xq/panel/zw/miaoshu UILabel
!zc/xq/panel/gs
zc/xq/panel/gs/name UILabel
zc/xq/panel/gs/guimo UILabel
zc/xq/panel/gs/xingzhi UILabel
zc/xq/panel/gs/hangye UILabel
zc/xq/panel/gs/dizhi UILabel
zc/xq/panel/gs/jieshao UILabel
zc/xq/tel_tishi
zc/xq/Button_tel BoxCollider zp_calltel zp_calltel.aa=zc/xq/tel_tishi
zc/xq/Button_return BoxCollider zp_xiangqing_zplist zp_xiangqing_zplist.zp_xiangqing=zc/xq zp_xiangqing_zplist.zp_list=zc/zp_list
";

	void Open(string scene, string user)
	{
		// store is null until the first call, so the server starts once per test and later calls
		// reuse it; rows added before a user switch survive.
		if (store == null) StartServer();
		// Reset comes before WritePerson and Load, so each call builds a fresh scene; tests that
		// need the player offline set Offline again after Open.
		Player.Reset();
		// A null user writes shifoudl 0, the logged-out state; every user gets the same password
		// and region.
		WritePerson(user, "demo123", "河南省", "许昌市", "魏都区");
		Load(scene);
		Player.RunUntilIdle();
	}

	/// <summary>
	/// Collects every active descendant of grid whose name equals label, in hierarchy order, and
	/// returns their texts; GetComponentsInChildren without includeInactive skips hidden rows, and
	/// Go throws if grid itself is hidden.
	/// </summary>
	static string[] Titles(string grid, string label)
	{
		return Go(grid).GetComponentsInChildren<Transform>().Where(t => t.name == label).Select(t => t.GetComponent<UILabel>().text).ToArray();
	}

	const string JobGrid = "zc/zp_list/panel/zp_UIGrid_list";

	/// <summary>
	/// Fifteen clones fill exactly one page and push the three seeded jobs past it. Two load-more
	/// taps sent before any run must add only one page, giving 15 + 3 = 18 rows with 普工1 at index
	/// 14, the seeded jobs after it, and no load-more row left. Row 16 is then checked field by
	/// field, and the category tap narrows the list to the category in its label.
	/// </summary>
	[Fact]
	public void JB1_JobsOfTheCountyLoadMoreAndByCategory()
	{
		Open(Jobs, null);
		// Ids come from store.NewId, so each clone is newer than the seed and than the clone
		// before it; the industry is overwritten so the clones fall outside the 餐饮 category tapped
		// later.
		for (int i = 1; i <= 15; i++)
		{
			var job = (JsonObject)store.Table("employ")[0].DeepClone();
			job["招聘ID"] = store.NewId();
			job["职位名称"] = "普工" + i;
			job["所属行业"] = "制造";
			store.Table("employ").Add(job);
		}
		Click("zhuye/Button_zhichang");
		// transform.Find is used because GameObject.Find cannot reach a hidden object; the
		// empty-list message must stay hidden when rows exist.
		Assert.False(Go("zc").transform.Find("zp_list/tishi").gameObject.activeSelf);
		// Row i (counted from 1) holds 普工(16 - i): row 1 is 普工15 and row 15 is 普工1.
		Assert.Equal(Enumerable.Range(1, 15).Select(i => "普工" + (16 - i)), Titles(JobGrid, "title"));
		var more = Go(JobGrid + "/zp_djjzgd");
		// Both taps are sent before any run, so they are handled in the same run that follows.
		Player.Click(more);
		Player.Click(more);
		Player.RunUntilIdle();
		var titles = Titles(JobGrid, "title");
		Assert.Equal(new[] { "普工1", "会计", "送餐员", "餐厅服务员" }, titles.Skip(14));
		Assert.Null(GameObject.Find("zp_djjzgd"));
		// Row 16 shows the county and the company separated by three spaces, the short date, and
		// pay with the 元 suffix; it carries the yanzheng mark and row 17 does not.
		Assert.Equal("魏都区   诚信会计事务所", Text(JobGrid + "/item16/gs_name"));
		Assert.Equal("3-15", Text(JobGrid + "/item16/time"));
		Assert.Equal("3500元", Text(JobGrid + "/item16/xinzi"));
		Assert.NotNull(GameObject.Find(JobGrid + "/item16/yanzheng"));
		Assert.Null(GameObject.Find(JobGrid + "/item17/yanzheng"));

		// fenlei's label starts as 餐饮, set in the scene text.
		Click("zc/zp_list/fenlei");
		Assert.Equal(new[] { "餐厅服务员" }, Titles(JobGrid, "title"));
		Click("zc/zp_list/Button_return");
		Assert.NotNull(GameObject.Find("zhuye"));
		Assert.Null(GameObject.Find("zc"));
		NoErrors();
	}

	/// <summary>
	/// The label is changed before the tap because the fenlei script is wired to it through its
	/// ziji field. A category with no seeded jobs shows the empty message and no rows, and the same
	/// tap offline shows the network message instead.
	/// </summary>
	[Fact]
	public void JB1_NoJobsOfACategoryAndNoNetwork()
	{
		Open(Jobs, null);
		Click("zhuye/Button_zhichang");
		Get<UILabel>("zc/zp_list/fenlei/Label").text = "教育";
		Click("zc/zp_list/fenlei");
		Assert.Equal("暂无信息", Text("zc/zp_list/tishi"));
		Assert.Empty(Titles(JobGrid, "title"));
		Player.Offline = true;
		Click("zc/zp_list/fenlei");
		Assert.Equal("网络错误", Text("zc/zp_list/tishi"));
		NoErrors();
	}

	/// <summary>
	/// Searching 餐饮 hides the list and returns two jobs, one of them from a county other than the
	/// Open region. Two more taps on the search loader, one of them before any run, must leave the
	/// same two rows. A second search replaces the first results, and both the list button and the
	/// return button go back to the list.
	/// </summary>
	[Fact]
	public void JB2_SearchJobsInTheCityAndGoBack()
	{
		Open(Jobs, null);
		Click("zhuye/Button_zhichang");
		Get<UIInput>("zc/zp_list/input").value = "餐饮";
		Click("zc/zp_list/Button_search");
		Assert.Null(GameObject.Find("zc/zp_list"));
		Assert.Equal(new[] { "厨师", "餐厅服务员" }, Titles("zc/search/panel/zpsearch_UIGrid_list", "title"));
		Assert.Equal("建安区   建安大酒店", Text("zc/search/panel/zpsearch_UIGrid_list/item1/gs_name"));
		Player.Click(Go("zc/search/jiazai_search_zp"));
		Click("zc/search/jiazai_search_zp");
		Assert.Equal(new[] { "厨师", "餐厅服务员" }, Titles("zc/search/panel/zpsearch_UIGrid_list", "title"));
		Click("zc/search/Button_list");
		Assert.NotNull(GameObject.Find("zc/zp_list"));
		Assert.Null(GameObject.Find("zc/search"));
		Get<UIInput>("zc/zp_list/input").value = "会计";
		Click("zc/zp_list/Button_search");
		Assert.Equal(new[] { "会计" }, Titles("zc/search/panel/zpsearch_UIGrid_list", "title"));
		Click("zc/search/Button_return");
		Assert.NotNull(GameObject.Find("zc/zp_list"));
		Assert.Null(GameObject.Find("zc/search"));
		NoErrors();
	}

	/// <summary>
	/// A search of only spaces does not open the search page; offline, the search page opens and
	/// shows the network message in its tishi label.
	/// </summary>
	[Fact]
	public void JB2_BlankSearchStaysAndNoNetwork()
	{
		Open(Jobs, null);
		Click("zhuye/Button_zhichang");
		Get<UIInput>("zc/zp_list/input").value = "  ";
		Click("zc/zp_list/Button_search");
		Assert.Null(GameObject.Find("zc/search"));
		Get<UIInput>("zc/zp_list/input").value = "会计";
		Player.Offline = true;
		Click("zc/zp_list/Button_search");
		Assert.Equal("网络不给力，请检查网络", Text("zc/search/tishi"));
		NoErrors();
	}

	/// <summary>
	/// Row 1 opens the detail page with the position tab's seven fields filled, and the company tab
	/// hides the position panel and fills six company fields. The call button opens a tel: URL with
	/// the company number and hides tel_tishi, and return goes back to the list.
	/// </summary>
	[Fact]
	public void JB3_JobDetailsCompanyTabCallAndBack()
	{
		Open(Jobs, null);
		Click("zhuye/Button_zhichang");
		Click(JobGrid + "/item1");
		Assert.Null(GameObject.Find("zc/zp_list"));
		Assert.Equal(("会计", "3500元", "诚信会计事务所", "许昌市魏都区八一路3号", "招1人/大专/经验2年", "五险一金", "做账报税"),
			(Text("zc/xq/panel/zw/name"), Text("zc/xq/panel/zw/xinzi"), Text("zc/xq/panel/zw/gs"), Text("zc/xq/panel/zw/dizhi"),
			Text("zc/xq/panel/zw/tiaojian"), Text("zc/xq/panel/zw/fuli"), Text("zc/xq/panel/zw/miaoshu")));
		Click("zc/xq/Button_gsjs");
		Assert.Null(GameObject.Find("zc/xq/panel/zw"));
		Assert.Equal(("诚信会计事务所", "10-20人", "合伙", "财务", "许昌市魏都区八一路3号", "本地会计事务所"),
			(Text("zc/xq/panel/gs/name"), Text("zc/xq/panel/gs/guimo"), Text("zc/xq/panel/gs/xingzhi"), Text("zc/xq/panel/gs/hangye"),
			Text("zc/xq/panel/gs/dizhi"), Text("zc/xq/panel/gs/jieshao")));
		Click("zc/xq/Button_tel");
		// The list must hold exactly the tel: URL, so a single open request was made.
		Assert.Equal(new[] { "tel:0374-5667788" }, Player.OpenedUrls);
		Assert.Null(GameObject.Find("zc/xq/tel_tishi"));
		Click("zc/xq/Button_return");
		Assert.NotNull(GameObject.Find("zc/zp_list"));
		Assert.Null(GameObject.Find("zc/xq"));
		NoErrors();
	}

	/// <summary>
	/// UI Root_bangbang is visible at start and every other page starts hidden. Each list page has
	/// a loader, a load-more holder, a panel with a grid, and hidden tishi and shuaxin objects; of
	/// the two detail pages, only the wdtw one has delete controls and a supplement button.
	/// </summary>
	const string Qa = Start + @"
""UI Root_bangbang""
""UI Root_bangbang/Button_tw"" BoxCollider daikai_tiwenzhongxin daikai_tiwenzhongxin.bangbangzhuye=""UI Root_bangbang"" daikai_tiwenzhongxin.tiwen_list=""UI Root_bbzx"" daikai_tiwenzhongxin.tishi=""UI Root_bangbang/tishi""
""UI Root_bangbang/Button_wdtw"" BoxCollider dakaitiwen dakaitiwen.bangbang=""UI Root_bangbang"" dakaitiwen.wdtiwen_list=wdtw dakaitiwen.tishi=""UI Root_bangbang/tishi""
""UI Root_bangbang/Button_wdhd"" BoxCollider dakai_wodehuida dakai_wodehuida.bb_zhuye=""UI Root_bangbang"" dakai_wodehuida.huida_list=wdhd dakai_wodehuida.tishi=""UI Root_bangbang/tishi""
""UI Root_bangbang/Button_qtw"" BoxCollider qutiwen qutiwen.bangbagn=""UI Root_bangbang"" qutiwen.tiwen=tiwen qutiwen.shury=tiwen/input qutiwen.tishi=""UI Root_bangbang/tishi"" qutiwen.tiwentu=tiwen/Texture qutiwen.quxiao=tiwen/Texture/quxiao qutiwen.tjts=tiwen/tjtx qutiwen.tjlable=tiwen/tishi
!""UI Root_bangbang/tishi""
!""UI Root_bbzx""
""UI Root_bbzx/jiazai_suoyoubangbang"" jizai_allquestion jizai_allquestion.grid=""UI Root_bbzx/panel/UIGrid_all_bbquestion"" jizai_allquestion.xilaliebiao=""UI Root_bbzx/panel"" jizai_allquestion.tishi=""UI Root_bbzx/tishi"" jizai_allquestion.shuaxin=""UI Root_bbzx/shuaxin""
""UI Root_bbzx/wdtw_jzgd"" question_jiazaigengduo question_jiazaigengduo.grid=""UI Root_bbzx/panel/UIGrid_all_bbquestion""
""UI Root_bbzx/panel/UIGrid_all_bbquestion"" UIGrid
""UI Root_bbzx/panel"" UIPanel
!""UI Root_bbzx/tishi"" UILabel
!""UI Root_bbzx/shuaxin""
""UI Root_bbzx/dao_twxiangqing"" quhuida quhuida.all_question_list=""UI Root_bbzx"" quhuida.huida=""UI Root_bb_question_xiangqing""
""UI Root_bbzx/Button_return"" BoxCollider huida_fanhui huida_fanhui.huida=""UI Root_bbzx"" huida_fanhui.bb_zhuye=""UI Root_bangbang""
!""UI Root_bb_question_xiangqing""
""UI Root_bb_question_xiangqing/jiazai_questionxiangqing"" jiazai_questionxiangqing jiazai_questionxiangqing.pic=""UI Root_bb_question_xiangqing/Window Panel/Scroll View/pic"" jiazai_questionxiangqing.youtu_pic=""UI Root_bb_question_xiangqing/Window Panel/Scroll View/youtu"" jiazai_questionxiangqing.wutu_weizhi=""UI Root_bb_question_xiangqing/Window Panel/Scroll View/wutu"" jiazai_questionxiangqing.hifuqinfqing=""UI Root_bb_question_xiangqing/Window Panel/Scroll View/huifu"" jiazai_questionxiangqing.grid=""UI Root_bb_question_xiangqing/Window Panel/Scroll View/huifu/UIGrid_questionxiangqing"" jiazai_questionxiangqing.xilaliebiao=""UI Root_bb_question_xiangqing/Window Panel""
""UI Root_bb_question_xiangqing/Window Panel"" UIPanel
""UI Root_bb_question_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/content"" UILabel
""UI Root_bb_question_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/address"" UILabel
""UI Root_bb_question_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/uid"" UILabel
""UI Root_bb_question_xiangqing/Window Panel/Scroll View/pic"" UITexture BoxCollider xstp_big xstp_big.xstp=""UI Root_bb_question_xiangqing/datu"" xstp_big.xiaotu=""UI Root_bb_question_xiangqing/Window Panel/Scroll View/pic"" xstp_big.datu=""UI Root_bb_question_xiangqing/datu/Texture""
""UI Root_bb_question_xiangqing/Window Panel/Scroll View/youtu""
""UI Root_bb_question_xiangqing/Window Panel/Scroll View/wutu""
""UI Root_bb_question_xiangqing/Window Panel/Scroll View/huifu/UIGrid_questionxiangqing"" UIGrid
!""UI Root_bb_question_xiangqing/datu""
""UI Root_bb_question_xiangqing/datu/Texture"" UITexture
""UI Root_bb_question_xiangqing/Button_sreturn"" BoxCollider twxq_return twxq_return.tiwenxiangqing=""UI Root_bb_question_xiangqing"" twxq_return.wdtw_list=""UI Root_bbzx"" twxq_return.wdhd_list=wdhd twxq_return.xilaliebiao=""UI Root_bb_question_xiangqing/Window Panel""
""UI Root_bb_question_xiangqing/input"" UIInput
""UI Root_bb_question_xiangqing/input/Label"" UILabel
""UI Root_bb_question_xiangqing/Button_huifu"" BoxCollider tijia_huifu tijia_huifu.neirong=""UI Root_bb_question_xiangqing/input"" tijia_huifu.aasfasfasf=""UI Root_bb_question_xiangqing/input/Label""
!wdtw
wdtw/jz_wodetiwen bb_jzwdtw bb_jzwdtw.grid=wdtw/panel/bb_wdtwUIGrid bb_jzwdtw.xilaliebiao=wdtw/panel bb_jzwdtw.tishi=wdtw/tishi bb_jzwdtw.shuaxin_tishi=wdtw/shuaxin
wdtw/wdtw_jzgd bb_wdtw_jzgd bb_wdtw_jzgd.grid=wdtw/panel/bb_wdtwUIGrid
wdtw/panel UIPanel
wdtw/panel/bb_wdtwUIGrid UIGrid
!wdtw/tishi UILabel
!wdtw/shuaxin
wdtw/dao_twxiangqing dao_wdtw_xiangqing dao_wdtw_xiangqing.wdtw_list=wdtw dao_wdtw_xiangqing.tiwenqingqing=""UI Root_bb_wdtw_xiangqing""
wdtw/Button_return BoxCollider wdtw_return wdtw_return.wodetiwe_list=wdtw wdtw_return.bangbangye=""UI Root_bangbang""
!""UI Root_bb_wdtw_xiangqing""
""UI Root_bb_wdtw_xiangqing/jiazai_xiangqing"" jiazai_xiangqing jiazai_xiangqing.pic=""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/pic"" jiazai_xiangqing.youtu_pic=""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/youtu"" jiazai_xiangqing.wutu_weizhi=""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/wutu"" jiazai_xiangqing.hifuqinfqing=""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/huifu"" jiazai_xiangqing.grid=""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/huifu/UIGrid_xiangqing"" jiazai_xiangqing.xilaliebiao=""UI Root_bb_wdtw_xiangqing/Window Panel"" jiazai_xiangqing.yonghuID=""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/uid"" jiazai_xiangqing.shanchu_tishi=""UI Root_bb_wdtw_xiangqing/shanchu_tishi""
""UI Root_bb_wdtw_xiangqing/Window Panel"" UIPanel
""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/content"" UILabel
""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/address"" UILabel
""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/wenti_neirong/weti_content/uid"" UILabel
""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/pic"" UITexture
""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/youtu""
""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/wutu""
""UI Root_bb_wdtw_xiangqing/Window Panel/Scroll View/huifu/UIGrid_xiangqing"" UIGrid
""UI Root_bb_wdtw_xiangqing/shanchu_anniu/Button_delt"" BoxCollider shanchu_bbtw shanchu_bbtw.tishi_shanchu=""UI Root_bb_wdtw_xiangqing/shanchu_tishi"" shanchu_bbtw.tishi=""UI Root_bb_wdtw_xiangqing/tishi"" shanchu_bbtw.tishineirong=""UI Root_bb_wdtw_xiangqing/tishi/Label"" shanchu_bbtw.xiangqing=""UI Root_bb_wdtw_xiangqing"" shanchu_bbtw.tiwen_list=wdtw
!""UI Root_bb_wdtw_xiangqing/shanchu_tishi""
""UI Root_bb_wdtw_xiangqing/shanchu_tishi/Button_ok"" BoxCollider shanchu_tiwen shanchu_tiwen.shanchu_tishi=""UI Root_bb_wdtw_xiangqing/shanchu_tishi""
""UI Root_bb_wdtw_xiangqing/shanchu_tishi/Button_no"" BoxCollider quxiao_shanchu_te quxiao_shanchu_te.shanchu_tishi=""UI Root_bb_wdtw_xiangqing/shanchu_tishi""
""UI Root_bb_wdtw_xiangqing/shanchu_tishi/bg"" BoxCollider shanchuquxiao shanchuquxiao.shanchuqx=""UI Root_bb_wdtw_xiangqing/shanchu_tishi""
!""UI Root_bb_wdtw_xiangqing/tishi""
""UI Root_bb_wdtw_xiangqing/tishi/Label"" UILabel
""UI Root_bb_wdtw_xiangqing/input"" UIInput
""UI Root_bb_wdtw_xiangqing/input/Label"" UILabel
""UI Root_bb_wdtw_xiangqing/Button_buchong"" BoxCollider bb_buchongwenti bb_buchongwenti.neirong=""UI Root_bb_wdtw_xiangqing/input"" bb_buchongwenti.aasfasfasf=""UI Root_bb_wdtw_xiangqing/input/Label""
!wdhd
wdhd/jiazai_bbhuida jizai_bb_huida jizai_bb_huida.grid=wdhd/panel/UIGrid_wodehuida jizai_bb_huida.xilaliebiao=wdhd/panel jizai_bb_huida.tishi=wdhd/tishi jizai_bb_huida.shuaxin=wdhd/shuaxin
wdhd/wdtw_jzgd wodehuida_jzgd wodehuida_jzgd.grid=wdhd/panel/UIGrid_wodehuida
wdhd/panel UIPanel
wdhd/panel/UIGrid_wodehuida UIGrid
!wdhd/tishi UILabel
!wdhd/shuaxin
wdhd/Button_return BoxCollider wdtw_return wdtw_return.wodetiwe_list=wdhd wdtw_return.bangbangye=""UI Root_bangbang""
wdhd/dao_twxiangqing quhuida quhuida.all_question_list=wdhd quhuida.huida=""UI Root_bb_question_xiangqing""
!tiwen
tiwen/input UIInput
tiwen/Button_tijiao BoxCollider tijiao_bangbang tijiao_bangbang.shuru=tiwen/input tijiao_bangbang.bangbang_ye=""UI Root_bangbang"" tijiao_bangbang.tiwenye=tiwen tijiao_bangbang.tishi_xianshi=tiwen/tishi tijiao_bangbang.tjtx=tiwen/tjtx
tiwen/Texture UITexture BoxCollider quxiaotupian_qx quxiaotupian_qx.tupian=tiwen/Texture quxiaotupian_qx.quxiaoanniu=tiwen/Texture/quxiao
!tiwen/Texture/quxiao BoxCollider dianji_quxiao dianji_quxiao.tupian=tiwen/Texture dianji_quxiao.tupian_chuli=tiwen/Button_tijiao
tiwen/Button_photo BoxCollider diji_huoquzhaopian diji_huoquzhaopian.zhappian=tiwen/Texture diji_huoquzhaopian.tupian_chuli=tiwen/Button_tijiao
!tiwen/tjtx
!tiwen/tishi UILabel
";

	const string AllGrid = "UI Root_bbzx/panel/UIGrid_all_bbquestion";

	/// <summary>
	/// Adds n questions in the Open region with one fixed time and no picture; NewId makes question
	/// i+1 newer than question i, so the lists show them from 问题n down.
	/// </summary>
	void AddQuestions(int n, string asker = "li_ming")
	{
		for (int i = 1; i <= n; i++)
			store.Table("questions").Add(new JsonObject { ["提问ID"] = store.NewId(), ["提问内容"] = "问题" + i, ["提问地址"] = "河南省,许昌市,魏都区", ["提问时间"] = "2015-03-20 10:00", ["提问人"] = asker, ["图片"] = "" });
	}

	/// <summary>
	/// The 29 added questions plus the two seeded in the region make 31 rows: the first page shows
	/// 问题29 down to 问题15, an offline load-more adds nothing, the next online one brings the count
	/// to 30, and the last one to 31, after which the load-more row is gone. Row 31 is the oldest
	/// seeded question, with its picture and answer count, and row 30 shows no picture.
	/// </summary>
	[Fact]
	public void QA1_AllQuestionsOfTheCityLoadMoreWithPictures()
	{
		Open(Qa, "demo_user");
		AddQuestions(29);
		Click("UI Root_bangbang/Button_tw");
		Assert.Null(GameObject.Find("UI Root_bangbang"));
		Assert.Equal(Enumerable.Range(0, 15).Select(i => "问题" + (29 - i)), Titles(AllGrid, "content"));
		// The offline tap must leave the list at 15 rows, which the count of 30 after a single
		// online tap confirms.
		Player.Offline = true;
		Click(AllGrid + "/tw_jzgd");
		Player.Offline = false;
		Click(AllGrid + "/tw_jzgd");
		Assert.Equal(30, Titles(AllGrid, "content").Length);
		Click(AllGrid + "/tw_jzgd");
		var contents = Titles(AllGrid, "content");
		Assert.Equal(new[] { "许昌哪家火锅好吃？", "魏都区哪里有修自行车的？" }, contents.Skip(29));
		Assert.Null(GameObject.Find("tw_jzgd"));
		Assert.Equal(("河南省,许昌市,魏都区", "2015-03-10 08:20", "li_ming", "已有1人回答"),
			(Text(AllGrid + "/item31/address"), Text(AllGrid + "/item31/time"), Text(AllGrid + "/item31/uid"), Text(AllGrid + "/item31/count")));
		Assert.Equal("已有1人回答", Text(AllGrid + "/item30/count"));
		Assert.NotNull(Get<UITexture>(AllGrid + "/item31/Texture").mainTexture);
		Assert.Null(GameObject.Find(AllGrid + "/item30/Texture"));
		Click("UI Root_bbzx/Button_return");
		Assert.NotNull(GameObject.Find("UI Root_bangbang"));
		NoErrors();
	}

	[Fact]
	public void QA1_NeedsALoginNoQuestionsInTheCityNoNetwork()
	{
		Open(Qa, null);
		Click("UI Root_bangbang/Button_tw");
		Assert.NotNull(GameObject.Find("UI Root_bangbang/tishi"));
		Assert.Null(GameObject.Find("UI Root_bbzx"));
		Open(Qa, "demo_user");
		var region = Get<diqu_xinxi>("quanjudizhi_xinxi");
		(region.sheng, region.shi, region.xian) = ("河北省", "石家庄市", "长安区");
		Click("UI Root_bangbang/Button_tw");
		Assert.Equal("暂无信息", Text("UI Root_bbzx/tishi"));
		Click("UI Root_bbzx/Button_return");
		Player.Offline = true;
		Click("UI Root_bangbang/Button_tw");
		Assert.Equal("网络不给力，请检查网络", Text("UI Root_bbzx/tishi"));
		NoErrors();
	}

	[Fact]
	public void QA2_AskAQuestionWithAPhoto()
	{
		Open(Qa, "demo_user");
		Click("UI Root_bangbang/Button_qtw");
		Assert.Null(GameObject.Find("UI Root_bangbang"));
		Click("tiwen/Button_photo");
		Assert.NotNull(Get<UITexture>("tiwen/Texture").mainTexture);
		Click("tiwen/Texture");
		Click("tiwen/Texture/quxiao");
		Assert.Null(Get<UITexture>("tiwen/Texture").mainTexture);
		Assert.Null(GameObject.Find("tiwen/Texture/quxiao"));
		Click("tiwen/Button_photo");
		Get<UIInput>("tiwen/input").value = "哪里能买到\"胡辣汤\"？";
		Click("tiwen/Button_tijiao");
		Assert.NotNull(GameObject.Find("UI Root_bangbang"));
		Assert.Null(GameObject.Find("tiwen"));
		var q = store.Table("questions").Last();
		Assert.Equal(("哪里能买到“胡辣汤“？", "河南省,许昌市,魏都区", "demo_user"), ((string)q["提问内容"], (string)q["提问地址"], (string)q["提问人"]));
		// The stored picture name must begin with this exact prefix and underscore; the rest of
		// the name is not checked.
		Assert.StartsWith("64656d6f5f75736572_", (string)q["图片"]);
		Assert.Equal(AndroidActivity.BlankPng, store.File((string)q["图片"]));

		Click("UI Root_bangbang/Button_tw");
		Assert.Equal("哪里能买到“胡辣汤“？", Text(AllGrid + "/item1/content"));
		Assert.Equal(AndroidActivity.BlankPng, ((Texture2D)Get<UITexture>(AllGrid + "/item1/Texture").mainTexture).data);
		NoErrors();
	}

	[Fact]
	public void QA2_AskingNeedsALoginTextAndTheServer()
	{
		Open(Qa, null);
		Click("UI Root_bangbang/Button_qtw");
		Assert.NotNull(GameObject.Find("UI Root_bangbang/tishi"));
		Assert.Null(GameObject.Find("tiwen"));

		Open(Qa, "ghost");
		Click("UI Root_bangbang/Button_qtw");
		Get<UIInput>("tiwen/input").value = "  ";
		Click("tiwen/Button_tijiao");
		Assert.Equal("提问内容不能为空", Text("tiwen/tishi"));
		Get<UIInput>("tiwen/input").value = "有人吗";
		Click("tiwen/Button_tijiao");
		Assert.Equal("{\"result\":\"300\"}提交失败，请重新提交", Text("tiwen/tishi"));
		Player.Offline = true;
		Click("tiwen/Button_tijiao");
		Assert.Equal("网络错误", Text("tiwen/tishi"));
		Assert.NotNull(GameObject.Find("tiwen"));
		Assert.Equal(3, store.Table("questions").Count);
		NoErrors();
	}

	const string MyGrid = "wdtw/panel/bb_wdtwUIGrid", Mine = "UI Root_bb_wdtw_xiangqing";

	/// <summary>
	/// The 15 questions of demo_user plus the seeded one (id 2) make 16 rows, so one load-more adds
	/// only the seeded question, which shows its answer count and the user. On its detail page, the
	/// confirm box closes without deleting on Button_no and on its background, and Button_ok
	/// deletes. Afterwards the list keeps 15 rows, and question 2 and its answers are gone from the
	/// store.
	/// </summary>
	[Fact]
	public void QA3_MyQuestionsLoadMoreAndDeleteOne()
	{
		Open(Qa, "demo_user");
		AddQuestions(15, "demo_user");
		Click("UI Root_bangbang/Button_wdtw");
		Assert.Equal(Enumerable.Range(0, 15).Select(i => "问题" + (15 - i)), Titles(MyGrid, "content"));
		Assert.Null(GameObject.Find(MyGrid + "/item1/Sprite_s"));
		Assert.NotNull(GameObject.Find(MyGrid + "/item2/Sprite_s"));
		Click(MyGrid + "/tw_jzgd");
		Assert.Equal(new[] { "问题1", "许昌哪家火锅好吃？" }, Titles(MyGrid, "content").Skip(14));
		Assert.Equal(("已有1人回答", "demo_user"), (Text(MyGrid + "/item16/count"), Text(MyGrid + "/item16/uid")));
		Assert.Null(GameObject.Find("tw_jzgd"));

		Click(MyGrid + "/item16");
		Assert.Null(GameObject.Find("wdtw"));
		Assert.Equal("许昌哪家火锅好吃？", Text(Mine + "/Window Panel/Scroll View/wenti_neirong/weti_content/content"));
		Click(Mine + "/shanchu_anniu/Button_delt");
		Click(Mine + "/shanchu_tishi/Button_no");
		Click(Mine + "/shanchu_anniu/Button_delt");
		Click(Mine + "/shanchu_tishi/bg");
		Assert.Null(GameObject.Find(Mine + "/shanchu_tishi"));
		Click(Mine + "/shanchu_anniu/Button_delt");
		// Player.Click is used instead of Click, so nothing runs yet; Run(0.5f) advances half a
		// second to catch the success message before RunUntilIdle lets the page close.
		Assert.True(Player.Click(Go(Mine + "/shanchu_tishi/Button_ok")));
		Player.Run(0.5f);
		Assert.Equal("删除成功", Text(Mine + "/tishi/Label"));
		Player.RunUntilIdle();
		Assert.Null(GameObject.Find(Mine));
		Assert.Equal(15, Titles(MyGrid, "content").Length);
		Assert.DoesNotContain(store.Table("questions"), q => (string)q["提问ID"] == "2");
		Assert.DoesNotContain(store.Table("answers"), a => (string)a["提问ID"] == "2");
		Click("wdtw/Button_return");
		Assert.NotNull(GameObject.Find("UI Root_bangbang"));
		NoErrors();
	}

	[Fact]
	public void QA3_NewUserHasNoQuestionsDeleteFailsAndNoNetwork()
	{
		Open(Qa, null);
		Click("UI Root_bangbang/Button_wdtw");
		Assert.NotNull(GameObject.Find("UI Root_bangbang/tishi"));
		Assert.Null(GameObject.Find("wdtw"));
		Post("Type", "MeInsert", "Key", "k", "Uid", "xiaowang", "Pwd", "123456", "Mail", "xw@mail.example", "Phone", "13800000001", "QQ", "1");
		Open(Qa, "xiaowang");
		Click("UI Root_bangbang/Button_wdtw");
		Assert.Equal("暂无信息", Text("wdtw/tishi"));

		Open(Qa, "demo_user");
		Click("UI Root_bangbang/Button_wdtw");
		Click(MyGrid + "/item1");
		// The detail page still shows the question it loaded, but the store no longer has it, so
		// the delete must be refused.
		store.Table("questions").RemoveAll(q => (string)q["提问ID"] == "2");
		Click(Mine + "/shanchu_anniu/Button_delt");
		Click(Mine + "/shanchu_tishi/Button_ok");
		Assert.Equal("删除失败", Text(Mine + "/tishi/Label"));
		Player.Offline = true;
		Click(Mine + "/shanchu_anniu/Button_delt");
		Click(Mine + "/shanchu_tishi/Button_ok");
		Assert.Equal("删除失败", Text(Mine + "/tishi/Label"));
		Assert.NotNull(GameObject.Find(Mine));
		Open(Qa, "demo_user");
		Player.Offline = true;
		Click("UI Root_bangbang/Button_wdtw");
		Assert.Equal("网络不给力，请检查网络", Text("wdtw/tishi"));
		NoErrors();
	}

	const string Q = "UI Root_bb_question_xiangqing", QView = Q + "/Window Panel/Scroll View", QGrid = QView + "/huifu/UIGrid_questionxiangqing";

	/// <summary>
	/// Row 2 of the all-questions list is a seeded question with one answer by demo_user, and that
	/// answer row shows a picture and an empty count. Tapping the question's picture shows the same
	/// texture object in the datu view, as Assert.Same checks. A reply clears the input and is
	/// appended below the existing answer with the user and the Open region, and return closes the
	/// detail page and reopens bbzx.
	/// </summary>
	[Fact]
	public void QA4_AQuestionWithItsPictureAndAnswersAnswerItAndBack()
	{
		Open(Qa, "demo_user");
		Click("UI Root_bangbang/Button_tw");
		Click(AllGrid + "/item2");
		Assert.Null(GameObject.Find("UI Root_bbzx"));
		Assert.Equal(("魏都区哪里有修自行车的？", "河南省,许昌市,魏都区", "li_ming"), (Text(QView + "/wenti_neirong/weti_content/content"),
			Text(QView + "/wenti_neirong/weti_content/address"), Text(QView + "/wenti_neirong/weti_content/uid")));
		Assert.Equal(new[] { "七一路口有一家，修得快" }, Titles(QGrid, "content"));
		Assert.Equal(("demo_user", ""), (Text(QGrid + "/item1/uid"), Text(QGrid + "/item1/count")));
		Assert.NotNull(Get<UITexture>(QGrid + "/item1/Texture").mainTexture);
		var pic = Get<UITexture>(QView + "/pic").mainTexture;
		Assert.NotNull(pic);
		Click(QView + "/pic");
		Assert.Same(pic, Get<UITexture>(Q + "/datu/Texture").mainTexture);

		Get<UIInput>(Q + "/input").value = "文峰路也有";
		Click(Q + "/Button_huifu");
		Assert.Equal("", Get<UIInput>(Q + "/input").value);
		Assert.Equal(new[] { "七一路口有一家，修得快", "文峰路也有" }, Titles(QGrid, "content"));
		Assert.Equal(("demo_user", "河南省,许昌市,魏都区"), (Text(QGrid + "/item2/uid"), Text(QGrid + "/item2/address")));
		Click(Q + "/Button_sreturn");
		Assert.Null(GameObject.Find(Q));
		Assert.NotNull(GameObject.Find("UI Root_bbzx"));
		NoErrors();
	}

	/// <summary>
	/// Row 1 of the user's list is their seeded question, which has no picture, so its pic object
	/// is hidden. A supplement clears the input, resets the placeholder to " 补充问题" with its leading
	/// space, and is appended. In the uid column the seeded answer shows its author and each
	/// supplement shows (问题补充).
	/// </summary>
	[Fact]
	public void QA4_AddToMyQuestion()
	{
		Open(Qa, "demo_user");
		Click("UI Root_bangbang/Button_wdtw");
		Click(MyGrid + "/item1");
		var view = Mine + "/Window Panel/Scroll View";
		Assert.Equal(("许昌哪家火锅好吃？", "demo_user"), (Text(view + "/wenti_neirong/weti_content/content"), Text(view + "/wenti_neirong/weti_content/uid")));
		Assert.Null(GameObject.Find(view + "/pic"));
		Get<UIInput>(Mine + "/input").value = "不要太贵的";
		Click(Mine + "/Button_buchong");
		Assert.Equal(("", " 补充问题"), (Get<UIInput>(Mine + "/input").value, Text(Mine + "/input/Label")));
		var grid = view + "/huifu/UIGrid_xiangqing";
		Assert.Equal(new[] { "老街火锅不错", "最好是微辣的", "不要太贵的" }, Titles(grid, "content"));
		Assert.Equal(new[] { "li_ming", "(问题补充)", "(问题补充)" }, Titles(grid, "uid"));
		NoErrors();
	}

	/// <summary>
	/// A new question with no answers still gets exactly one row, named item1, in the answer grid;
	/// Skip(1) drops the grid's own Transform, which GetComponentsInChildren includes. A blank
	/// reply leaves its spaces in the input, an offline reply keeps its text, and the answers table
	/// keeps its three seeded rows.
	/// </summary>
	[Fact]
	public void QA4_NoAnswersYetBlankAnswerAndNoNetwork()
	{
		Open(Qa, "demo_user");
		AddQuestions(1);
		Click("UI Root_bangbang/Button_tw");
		Click(AllGrid + "/item1");
		Assert.Equal(new[] { "item1" }, Go(QGrid).GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name));
		Get<UIInput>(Q + "/input").value = "  ";
		Click(Q + "/Button_huifu");
		Assert.Equal("  ", Get<UIInput>(Q + "/input").value);
		Player.Offline = true;
		Get<UIInput>(Q + "/input").value = "没人知道吗";
		Click(Q + "/Button_huifu");
		Assert.Equal("没人知道吗", Get<UIInput>(Q + "/input").value);
		Assert.Equal(3, store.Table("answers").Count);
		NoErrors();
	}

	const string Wdhd = "wdhd/panel/UIGrid_wodehuida";

	/// <summary>
	/// Skip(3) passes over the three seeded questions, so demo_user answers each of the 15 added
	/// ones; with demo_user's seeded answer that makes 16 rows. One load-more brings the seeded
	/// question in as row 16 with its count and picture, and opening it shows its asker. After
	/// return, leaving and reopening wdhd starts the list over, so load-more again yields the same
	/// row 16.
	/// </summary>
	[Fact]
	public void QA5_MyAnswersLoadMoreOpenOneAndBack()
	{
		Open(Qa, "demo_user");
		AddQuestions(15);
		foreach (var q in store.Table("questions").Skip(3))
			store.Table("answers").Add(new JsonObject { ["回答ID"] = store.NewId(), ["提问ID"] = (string)q["提问ID"], ["回答内容"] = "我知道", ["回答地址"] = "河南省,许昌市,魏都区", ["回答时间"] = "2015-03-21 10:00", ["回答人"] = "demo_user", ["图片"] = "" });
		Click("UI Root_bangbang/Button_wdhd");
		Assert.Null(GameObject.Find("UI Root_bangbang"));
		Assert.Equal(Enumerable.Range(0, 15).Select(i => "问题" + (15 - i)), Titles(Wdhd, "content"));
		Click(Wdhd + "/tw_jzgd");
		Assert.Equal("魏都区哪里有修自行车的？", Titles(Wdhd, "content").Last());
		Assert.Equal("已有1人回答", Text(Wdhd + "/item16/count"));
		Assert.NotNull(Get<UITexture>(Wdhd + "/item16/Texture").mainTexture);
		Assert.Null(GameObject.Find("tw_jzgd"));
		Click(Wdhd + "/item16");
		Assert.Equal("li_ming", Text(QView + "/wenti_neirong/weti_content/uid"));
		Click(Q + "/Button_sreturn");
		Assert.Null(GameObject.Find(Q));
		Assert.NotNull(GameObject.Find("wdhd"));
		Click("wdhd/Button_return");
		Click("UI Root_bangbang/Button_wdhd");
		Click(Wdhd + "/tw_jzgd");
		Assert.Equal("魏都区哪里有修自行车的？", Text(Wdhd + "/item16/content"));
		NoErrors();
	}

	/// <summary>
	/// Logged out, wdhd stays closed and bangbang's tishi shows. A user with no answers gets the
	/// empty message, and after a fresh Open the same tap offline shows the network message.
	/// </summary>
	[Fact]
	public void QA5_MyAnswersNeedALoginNewUserNoNetwork()
	{
		Open(Qa, null);
		Click("UI Root_bangbang/Button_wdhd");
		Assert.NotNull(GameObject.Find("UI Root_bangbang/tishi"));
		Assert.Null(GameObject.Find("wdhd"));
		Open(Qa, "xiaowang");
		Click("UI Root_bangbang/Button_wdhd");
		Assert.Equal("暂无信息", Text("wdhd/tishi"));
		Open(Qa, "xiaowang");
		Player.Offline = true;
		Click("UI Root_bangbang/Button_wdhd");
		Assert.Equal("网络不给力，请检查网络", Text("wdhd/tishi"));
		NoErrors();
	}
}
