/*
 * Tests the region choice, the home banners and ad article, the announcements, page-to-page
 * navigation and the More page by loading a scene text into a scripted player and then clicking or
 * pressing Escape. Each scene text has one object per line: its path, its components, and
 * `Component.field=value` bindings. A leading ! starts that object hidden, which is what the Shown
 * checks rely on. The shared texts Globals, Home, Regions and Pages are joined by concatenation
 * and edited with string Replace to change which page starts visible. The helpers Shown, Items,
 * Banners, Saved and Step read the resulting scene, region store and saved XML back for the
 * asserts.
 */
using UnityEngine;
using Xunit;

/// <summary>RG1, RG2, HM1-HM4: the region choice, the home ads, notices, navigation and the More page.</summary>
public class RegionHomeTests : JobTest
{
	// dao_guanggao's "jzyhhd" (to logo) and "xianshi" (to Button_gonggao) have no receiver in any file.
	static new void NoErrors() { Assert.Empty(Player.Errors.Where(e => !e.Contains("SendMessage jzyhhd") && !e.Contains("SendMessage xianshi"))); }

	/// <summary>
	/// Objects that every scene needs: a Person_Msg holder and the diqu_xinxi region store, whose
	/// xianshixianqu points at its own Label. Home, Regions, Pages and the HM2 scene prepend this
	/// text so the components can be found by path.
	/// </summary>
	const string Globals = @"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
";

	// The home page with its five banners and the ad article page.
	const string Home = Globals + @"
zhujiemian
zhujiemian/choiceCITY UILabel
zhujiemian/tianqi_Button tianqi_jz
zhujiemian/sangegg BoxCollider dao_guanggao gaogao_jizai_tupian dao_guanggao.guanggao_ye=gg_ye dao_guanggao.zhuye=zhujiemian
zhujiemian/sangegg/g1 UITexture
zhujiemian/sangegg/g2 UITexture
zhujiemian/sangegg/g3 UITexture
zhujiemian/sangegg/g4 UITexture
zhujiemian/sangegg/g5 UITexture
zhujiemian/Button_hd1 huodong_5
zhujiemian/logo
zhujiemian/Button_gonggao
!gg_ye
gg_ye/panel UIPanel
gg_ye/panel/tuwenhunpai_gg
gg_ye/panel/tuwenhunpai_gg/wenzi1 UILabel
gg_ye/wangluo
gg_ye/jz_gg_Camera jiazai_guanggao jiazai_guanggao.weizhi=gg_ye/panel jiazai_guanggao.leibiao_weizhi=gg_ye/panel/tuwenhunpai_gg jiazai_guanggao.wangluo_tishi=gg_ye/wangluo
gg_ye/Button_return BoxCollider gg_fanhui_zhm gg_fanhui_zhm.gg_ye=gg_ye gg_fanhui_zhm.zhujiemian=zhujiemian
gg_ye/Button_list BoxCollider ggxx_list ggxx_list.gg_ye=gg_ye ggxx_list.zhujiemian=zhujiemian
";

	// The three pages of the region choice, opened from home or from the parcel form.
	const string Regions = Globals + @"
zhujiemian
zhujiemian/choiceCITY UILabel
zhujiemian/Button_diqu BoxCollider dakai_diquxuanze dakai_diquxuanze.diquxuanze=""UI Root_sheng"" dakai_diquxuanze.zhujiemian=zhujiemian
!""UI Root_sheng""
""UI Root_sheng/jiazai_sheng"" jizai_sheng
""UI Root_sheng/dao_xuanshi"" sheng_shi sheng_shi.sheng_xuan=""UI Root_sheng"" sheng_shi.shi_xuan=""UI Root_shi""
""UI Root_sheng/sheng_return"" fanhui_xuanze fanhui_xuanze.xuane=""UI Root_sheng"" fanhui_xuanze.zhuye=zhujiemian fanhui_xuanze.jidan_ye=kuaidi
""UI Root_sheng/Button_zhuye"" BoxCollider diqu_return_zhuye diqu_return_zhuye.diquxuanze=""UI Root_sheng"" diqu_return_zhuye.zhujiemai=zhujiemian
!""UI Root_shi""
""UI Root_shi/jiazai_shi"" jiazai_shi
""UI Root_shi/dao_xianqu"" shi_xian shi_xian.shi_xuan=""UI Root_shi"" shi_xian.xianqu_xuan=""UI Root_xian""
""UI Root_shi/shi_return"" BoxCollider fanhui_xuanze fanhui_xuanze.xuane=""UI Root_shi"" fanhui_xuanze.zhuye=zhujiemian fanhui_xuanze.jidan_ye=kuaidi
!""UI Root_xian""
""UI Root_xian/jiazai_xian"" jiazai_xianqu
""UI Root_xian/xian_return"" BoxCollider fanhui_xuanze fanhui_xuanze.xuane=""UI Root_xian"" fanhui_xuanze.zhuye=zhujiemian fanhui_xuanze.jidan_ye=kuaidi
""UI Root_xian/dao_xuanzeqian"" dizuxunze_wancheng dizuxunze_wancheng.wangchengye=""UI Root_xian"" dizuxunze_wancheng.zhujiemian=zhujiemian dizuxunze_wancheng.kuaidi_ye=kuaidi
!kuaidi
kuaidi/diqu UILabel
kuaidi/j_name UIInput
kuaidi/j_phone UIInput
kuaidi/j_address UIInput
kuaidi/s_name UIInput
kuaidi/s_phone UIInput
kuaidi/s_address UIInput
kuaidi/Button_xuanqu BoxCollider dao_xuanzedizhi dao_xuanzedizhi.diandanye=kuaidi dao_xuanzedizhi.xuanzesheng=""UI Root_sheng"" dao_xuanzedizhi.xianshi=kuaidi/diqu dao_xuanzedizhi.j_name=kuaidi/j_name dao_xuanzedizhi.j_phone=kuaidi/j_phone dao_xuanzedizhi.j_address=kuaidi/j_address dao_xuanzedizhi.s_name=kuaidi/s_name dao_xuanzedizhi.s_phone=kuaidi/s_phone dao_xuanzedizhi.s_address=kuaidi/s_address
";

	/// <summary>
	/// GameObject.Find returns only active objects, so a page that is hidden, or that sits under a
	/// hidden parent, counts as not shown.
	/// </summary>
	static bool Shown(string path) { return GameObject.Find(path) != null; }

	/// <summary>The labels of the items that a region loader put under its page.</summary>
	static string[] Items(string page)
	{
		// Only direct children are scanned, in child order; children whose names do not start with
		// "item", such as buttons, are skipped. A kept row without a UILabel would make .text
		// throw. A page that got no rows yields an empty array, which the no-counties and offline
		// checks rely on.
		var t = Go(page).transform;
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).Where(g => g.name.StartsWith("item"))
			.Select(g => g.GetComponent<UILabel>().text).ToArray();
	}

	/// <summary>The banner slots, as the inspector wires them.</summary>
	static dao_guanggao Banners()
	{
		// The scene text cannot bind arrays, so the five textures are wired here in order g1..g5,
		// and contents gets five empty slots. Every test that uses banners calls this before
		// Player.RunUntilIdle, so the slots are set before the player runs.
		var gg = Get<dao_guanggao>("zhujiemian/sangegg");
		gg.g1 = Enumerable.Range(1, 5).Select(i => Get<UITexture>("zhujiemian/sangegg/g" + i)).ToArray();
		gg.contents = new string[5];
		return gg;
	}

	static string Project(string file)
	{
		// Walks up from the test binary's folder until a folder holds CityServices.slnx, then
		// resolves file against that folder. RG2 uses it to read the real Resources/chengshi.txt.
		var d = new DirectoryInfo(AppContext.BaseDirectory);
		while (!File.Exists(Path.Combine(d.FullName, "CityServices.slnx"))) d = d.Parent;
		return Path.Combine(d.FullName, file);
	}

	/// <summary>sheng, shi, xian (or the address_ ones) of an xml file under APP_DATA.</summary>
	(string, string, string) Saved(string file, string prefix = "")
	{
		// The string casts give null for a missing element, so an absent field shows up as null in
		// the tuple rather than as an exception. With prefix "address_" the elements read are
		// address_sheng, address_shi and address_xian.
		var x = System.Xml.Linq.XElement.Load(Path.Combine(data, file));
		return ((string)x.Element(prefix + "sheng"), (string)x.Element(prefix + "shi"), (string)x.Element(prefix + "xian"));
	}

	/// <summary>
	/// Choosing a region from home: province, then city, then county, with each page hiding the one
	/// before it.
	/// </summary>
	[Fact]
	public void RG1_ChooseProvinceCityCountyForHome()
	{
		StartServer();
		Load(Regions);
		Player.RunUntilIdle();

		Click("zhujiemian/Button_diqu");
		Assert.False(Shown("zhujiemian"));
		// Province rows come from the server's regions table. Clicking item1 picks the first row
		// and item2 picks the second, in the order asserted here.
		Assert.Equal(new[] { "河南省", "河北省" }, Items("UI Root_sheng"));
		Click("UI Root_sheng/item1/Button");
		Assert.False(Shown("UI Root_sheng"));
		Assert.Equal(new[] { "许昌市", "郑州市" }, Items("UI Root_shi"));
		Click("UI Root_shi/item2/Button");
		Assert.Equal(new[] { "金水区", "二七区" }, Items("UI Root_xian"));
		// Pins the county loader's layout: the second row sits at local position (0, 480, 0) under
		// its page.
		Assert.Equal(new Vector3(0, 480, 0), Go("UI Root_xian/item2").transform.localPosition);
		Click("UI Root_xian/item1/Button");

		Assert.False(Shown("UI Root_xian"));
		Assert.Equal("金水区", Text("zhujiemian/choiceCITY"));
		var region = Get<diqu_xinxi>("quanjudizhi_xinxi");
		Assert.Equal(("河南省", "郑州市", "金水区"), (region.sheng, region.shi, region.xian));
		// The home route saves the choice to person.xml and must not create city_tranform.xml,
		// which only the parcel route writes.
		Assert.Equal(("河南省", "郑州市", "金水区"), Saved("person.xml"));
		Assert.False(File.Exists(Path.Combine(data, "city_tranform.xml")));
		NoErrors();
	}

	[Fact]
	public void RG1_ChooseRegionForTheParcelForm()
	{
		StartServer();
		// Makes the parcel form the starting page. The pattern "\nzhujiemian\n" matches only the
		// bare home line and not the zhujiemian/... child lines, so only home itself becomes
		// hidden.
		Load(Regions.Replace("\nzhujiemian\n", "\n!zhujiemian\n").Replace("!kuaidi", "kuaidi"));
		Player.RunUntilIdle();

		Click("kuaidi/Button_xuanqu");
		Click("UI Root_sheng/item1/Button");
		Click("UI Root_shi/item1/Button");
		Assert.Equal(new[] { "魏都区", "建安区" }, Items("UI Root_xian"));
		Click("UI Root_xian/item2/Button");

		Assert.True(Shown("kuaidi"));
		Assert.False(Shown("zhujiemian"));
		// The parcel route shows the comma-joined triple on the form and saves it under the
		// address_ elements. person.xml keeps a different county from the one just chosen, so this
		// route leaves the home region alone.
		Assert.Equal("河南省,许昌市,建安区", Text("kuaidi/diqu"));
		Assert.Equal(("河南省", "许昌市", "建安区"), Saved("city_tranform.xml", "address_"));
		Assert.Equal(("河南省", "许昌市", "魏都区"), Saved("person.xml"));
		NoErrors();
	}

	[Fact]
	public void RG1_BackFromEachStepNoCountiesAndNoNetwork()
	{
		StartServer();
		Load(Regions);
		Player.RunUntilIdle();

		Click("zhujiemian/Button_diqu");
		Click("UI Root_sheng/Button_zhuye");
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("UI Root_sheng"));

		Click("zhujiemian/Button_diqu");
		Click("UI Root_sheng/item2/Button");
		Assert.Equal(new[] { "石家庄市" }, Items("UI Root_shi"));
		// The city list was already loaded from the store. Removing that city's rows before
		// tapping it leaves the county page with nothing to list, which exercises the empty case.
		store.Table("regions").RemoveAll(r => (string)r["城市"] == "石家庄市");
		Click("UI Root_shi/item1/Button");
		Assert.Empty(Items("UI Root_xian"));
		Click("UI Root_xian/xian_return");
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("UI Root_xian"));

		Click("zhujiemian/Button_diqu");
		Click("UI Root_sheng/item1/Button");
		// Escape on the city page goes straight back to home, not to the province page.
		Player.Key(KeyCode.Escape);
		Player.RunUntilIdle();
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("UI Root_shi"));

		// With the network off, the province page opens with no rows and logs no errors.
		Player.Offline = true;
		Click("zhujiemian/Button_diqu");
		Assert.Empty(Items("UI Root_sheng"));
		NoErrors();
	}

	[Fact]
	public void RG2_QuickCityChoiceSetsRegionWeatherCodeAndReloadsTheBanners()
	{
		StartServer();
		// Loading offline keeps the banners empty. Going online only for the tap proves that it is
		// the city choice that reloads them.
		Player.Offline = true;
		Load(Home + @"
dizhixuanze
dizhixuanze/Button_jianan BoxCollider dizhi_xuanze dizhi_xuanze.dizhixuanze=dizhixuanze dizhi_xuanze.zhujiemian=zhujiemian dizhi_xuanze.xianqu=建安区
");
		var gg = Banners();
		// The lookup text is bound by hand from the project's resource file, since the scene text
		// cannot create a TextAsset.
		Get<dizhi_xuanze>("dizhixuanze/Button_jianan").testTxt = new TextAsset(File.ReadAllText(Project("Resources/chengshi.txt")));
		Player.RunUntilIdle();
		Assert.All(gg.g1, t => Assert.Null(t.mainTexture));

		Player.Offline = false;
		Click("dizhixuanze/Button_jianan");

		Assert.False(Shown("dizhixuanze"));
		Assert.Equal("建安区", Text("zhujiemian/choiceCITY"));
		var region = Get<diqu_xinxi>("quanjudizhi_xinxi");
		// The in-memory city has no 市 suffix, while person.xml (checked below) has it. CityID is
		// the code that the weather button then receives with sf_jztq set.
		Assert.Equal(("河南省", "许昌", "建安区", "101180401"), (region.sheng, region.shi, region.xian, region.CityID));
		var weather = Get<tianqi_jz>("zhujiemian/tianqi_Button");
		Assert.Equal(("101180401", true), (weather.chengshiID, weather.sf_jztq));
		Assert.Equal(("河南省", "许昌市", "建安区"), Saved("person.xml"));
		Assert.All(gg.g1, t => Assert.NotNull(t.mainTexture));
		NoErrors();
	}

	[Fact]
	public void HM1_BannersOpenTheirArticleAndBackGoesHome()
	{
		StartServer();
		Load(Home);
		var gg = Banners();
		Player.RunUntilIdle();
		Assert.All(gg.g1, t => Assert.NotNull(t.mainTexture));
		// After loading, all five slots have textures, and title holds the ads in the server's
		// order.
		Assert.Equal(new[] { "夏季外卖节", "商城新品上架", "社区洗衣", "快递代发", "招聘专区" }, gg.title);

		// Tapping the banner collider opens the first ad's article. Its parts are found by name:
		// wenzi2 and wenzi3 as text, tupian1 as an image, then wenzi4.
		Click("zhujiemian/sangegg");
		Assert.False(Shown("zhujiemian"));
		Assert.Equal("夏季外卖节", Text("wenzi2"));
		Assert.Equal("全场外卖满30减10 。 ", Text("wenzi3"));
		Assert.NotNull(Get<UITexture>("tupian1").mainTexture);
		Assert.Equal("活动时间：7月1日至7月31日", Text("wenzi4"));

		// The container is captured while gg_ye is active, because GameObject.Find cannot reach it
		// once the page is hidden.
		var article = Go("tuwenhunpai_gg").transform;
		Click("gg_ye/Button_list");
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("gg_ye"));
		// Leaving by the list button removes the laid-out items and keeps only the wenzi1
		// template. Escape, below, must leave the same single child.
		Assert.Equal(1, article.childCount);

		Click("zhujiemian/sangegg");
		Assert.Equal("夏季外卖节", Text("wenzi2"));
		Player.Key(KeyCode.Escape);
		Player.RunUntilIdle();
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("gg_ye"));
		Assert.Equal("wenzi1", article.GetChild(0).gameObject.name);
		Assert.Equal(1, article.childCount);
		NoErrors();
	}

	[Fact]
	public void HM1_AnArticleOpenedOverTheLastOneReplacesIt()
	{
		StartServer();
		Load(Home);
		Banners();
		Player.RunUntilIdle();
		Click("zhujiemian/sangegg");
		// Show brings home back without leaving the article page, so its items stay. A count of 5,
		// the template plus one article's four parts, shows that the second opening replaced them
		// rather than adding to them.
		Show("zhujiemian");
		Click("zhujiemian/sangegg");

		Assert.Equal("夏季外卖节", Text("wenzi2"));
		Assert.Equal("活动时间：7月1日至7月31日", Text("wenzi4"));
		Assert.Equal(5, Go("tuwenhunpai_gg").transform.childCount);
		NoErrors();
	}

	[Fact]
	public void HM1_AnImageWithDoubleQuotedAttributesIsLaidOut()
	{
		StartServer();
		var ad = store.Table("ads")[0];
		// The first ad's content gets its single quotes changed to double quotes. The article
		// parser must then still find the image and the text after it.
		ad["内容"] = ((string)ad["内容"]).Replace('\'', '"');
		Load(Home);
		Banners();
		Player.RunUntilIdle();
		Click("zhujiemian/sangegg");

		Assert.NotNull(Get<UITexture>("tupian1").mainTexture);
		Assert.Equal("活动时间：7月1日至7月31日", Text("wenzi4"));
		NoErrors();
	}

	[Fact]
	public void HM1_NoNetworkLeavesTheBannersEmptyAndATapOpensNothing()
	{
		StartServer();
		Player.Offline = true;
		Load(Home);
		var gg = Banners();
		Player.RunUntilIdle();

		// Offline there are no loaded ads, so the tap neither fills the slots nor opens the
		// article page.
		Click("zhujiemian/sangegg");
		Assert.All(gg.g1, t => Assert.Null(t.mainTexture));
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("gg_ye"));
		NoErrors();
	}

	[Fact]
	public void HM2_AnnouncementOpensItsDetailAndBackGoesToListThenHome()
	{
		// No server is started: each announcement carries its title, content and time as scene
		// bindings, and the detail page copies them into its three labels.
		Load(Globals + @"
!zhujiemian
gonggao_ye
gonggao_ye/dao_gonggaoxq dao_gonggaoxq dao_gonggaoxq.ggxq=ggxq dao_gonggaoxq.gonggao_ye=gonggao_ye dao_gonggaoxq.detaile_ye=ggxq
gonggao_ye/item1 BoxCollider dian_gonggao dian_gonggao.title=停水通知 dian_gonggao.content=""明日8时至12时魏都区停水"" dian_gonggao.time=2015-07-01
gonggao_ye/item2 BoxCollider dian_gonggao dian_gonggao.title=新版上线 dian_gonggao.content=新增社区洗衣服务 dian_gonggao.time=2015-07-05
gonggao_ye/Button_return BoxCollider ggfanhui_zhue ggfanhui_zhue.zhueye=zhujiemian ggfanhui_zhue.gg_ye=gonggao_ye
!ggxq
ggxq/xsggxq xs_ggxq xs_ggxq.title=ggxq/title xs_ggxq.time=ggxq/time xs_ggxq.content=ggxq/content
ggxq/title UILabel
ggxq/time UILabel
ggxq/content UILabel
ggxq/Button_return BoxCollider fahui_ggy fahui_ggy.gg_ye=gonggao_ye fahui_ggy.gg_detaile=ggxq
");
		Player.RunUntilIdle();

		Click("gonggao_ye/item2");
		Assert.False(Shown("gonggao_ye"));
		Assert.Equal(("新版上线", "2015-07-05", "新增社区洗衣服务"), (Text("ggxq/title"), Text("ggxq/time"), Text("ggxq/content")));
		Click("ggxq/Button_return");
		// Opening a second announcement after going back must overwrite every label that the first
		// one set.
		Click("gonggao_ye/item1");
		Assert.Equal(("停水通知", "明日8时至12时魏都区停水"), (Text("ggxq/title"), Text("ggxq/content")));
		Click("ggxq/Button_return");
		Assert.True(Shown("gonggao_ye"));
		Assert.False(Shown("ggxq"));

		Click("gonggao_ye/Button_return");
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("gonggao_ye"));
		NoErrors();
	}

	// Home and the pages it opens, each with its way back; the exit prompt of the back key.
	const string Pages = Globals + @"
zhujiemian fanhui_xianshituichu fanhui_xianshituichu.aaaa=tuichu
zhujiemian/Button_shequ BoxCollider zhuye_shequ zhuye_shequ.zhuye=zhujiemian zhuye_shequ.shequ_zhuye=shequ
zhujiemian/Button_bangbang BoxCollider zhuye_bangbang zhuye_bangbang.zhuye=zhujiemian zhuye_bangbang.bangbang=bangbang
zhujiemian/Button_shangjia BoxCollider zhuye_daoshangjia zhuye_daoshangjia.zhuye=zhujiemian zhuye_daoshangjia.shangjiazhongxin=shangjia
zhujiemian/Button_gengduo BoxCollider zhueye_gengduoye zhueye_gengduoye.zhueye=zhujiemian zhueye_gengduoye.gengduoye=gengduo
zhujiemian/Button_grzx BoxCollider toanother toanother.chengong=zhujiemian toanother.another=grzx
zhujiemian/Button_shangcheng BoxCollider toanother toanother.chengong=zhujiemian toanother.another=shangcheng
!shequ
shequ/denglu jz_sqzhuye jz_sqzhuye.yidenglu=shequ/yidenglu jz_sqzhuye.weidenglu=shequ/weidenglu jz_sqzhuye.denglu_ID=shequ/yidenglu/ID
!shequ/yidenglu
shequ/yidenglu/ID UILabel
shequ/weidenglu
shequ/Button_fanhui BoxCollider shequ_zhuye shequ_zhuye.zhuye=zhujiemian shequ_zhuye.sheqy=shequ
!bangbang
bangbang/u_ID UILabel yonghuid yonghuid.userID=bangbang/u_ID yonghuid.denglu_button=bangbang/Button_denglu
bangbang/Button_denglu
bangbang/Button_fanhui BoxCollider toanother toanother.chengong=bangbang toanother.another=zhujiemian
!shangjia
shangjia/Button_fanhui BoxCollider shangjia_zhuye shangjia_zhuye.shangjia=shangjia shangjia_zhuye.zhuye=zhujiemian
!gengduo
gengduo/Button_fanhui BoxCollider genduo_zhuye genduo_zhuye.zhuye=zhujiemian genduo_zhuye.gengduoye=gengduo
!grzx
grzx/Button_zhuye BoxCollider grzx_zhuye grzx_zhuye.zhueye=zhujiemian grzx_zhuye.grzx=grzx
grzx/Button_gengduo BoxCollider grzx_gengduo grzx_gengduo.grzx=grzx grzx_gengduo.gengduoye=gengduo
grzx/Button_erweima BoxCollider dakai_erweima dakai_erweima.grzx=grzx dakai_erweima.ewm=ewm
grzx/Button_fanhui BoxCollider gerenzhongxinfanhui gerenzhongxinfanhui.grzx=grzx gerenzhongxinfanhui.zhuye=zhujiemian
!ewm
ewm/Button_fanhui BoxCollider fanhui_grz fanhui_grz.ewm=ewm fanhui_grz.grzx=grzx
!sc_ygsp
sc_ygsp/Button_fanhui BoxCollider fanhui_grzx fanhui_grzx.sc_ygsp=sc_ygsp fanhui_grzx.grzx=grzx
!shangcheng
shangcheng/jzts
shangcheng/Button_fanhui BoxCollider shangcheng_zhuye shangcheng_zhuye.shangcheng=shangcheng shangcheng_zhuye.zhuye=zhujiemian shangcheng_zhuye.jzts=shangcheng/jzts
!tuichu
tuichu/Button_queding BoxCollider shuangji_tuichuchengxu shuangji_tuichuchengxu.aaa=tuichu
";

	/// <summary>
	/// Step checks only these top-level pages. A page added to Pages needs an entry here, or its
	/// visibility goes unchecked.
	/// </summary>
	static readonly string[] PageNames = { "zhujiemian", "shequ", "bangbang", "shangjia", "gengduo", "grzx", "ewm", "sc_ygsp", "shangcheng", "tuichu" };

	/// <summary>Taps path (or presses the back key when path is null) and checks that page is the one shown.</summary>
	static void Step(string path, string page)
	{
		// A key press is always followed by RunUntilIdle before the check, so the back-key
		// handlers have run.
		if (path == null) { Player.Key(KeyCode.Escape); Player.RunUntilIdle(); }
		else Click(path);
		// Where(Shown) keeps the PageNames order, so equality with a one-element array means
		// exactly this page is active and every other listed page is hidden.
		Assert.Equal(new[] { page }, PageNames.Where(Shown));
	}

	[Fact]
	public void HM3_HomeOpensEachSectionAndItsButtonComesBack()
	{
		// Seeds a saved login, so the community and helper pages show the ID label and hide their
		// login parts.
		WritePerson("alice", "secret", "河南省", "许昌市", "魏都区");
		Load(Pages);
		Player.RunUntilIdle();

		Step("zhujiemian/Button_shequ", "shequ");
		// The ID label is "ID:" followed by the saved user name.
		Assert.Equal("ID:alice", Text("shequ/yidenglu/ID"));
		Assert.False(Shown("shequ/weidenglu"));
		Step("shequ/Button_fanhui", "zhujiemian");
		Step("zhujiemian/Button_bangbang", "bangbang");
		Assert.Equal("ID:alice", Text("bangbang/u_ID"));
		Assert.False(Shown("bangbang/Button_denglu"));
		Step("bangbang/Button_fanhui", "zhujiemian");
		Step("zhujiemian/Button_shangjia", "shangjia");
		Step("shangjia/Button_fanhui", "zhujiemian");
		Step("zhujiemian/Button_gengduo", "gengduo");
		Step("gengduo/Button_fanhui", "zhujiemian");
		Step("zhujiemian/Button_shangcheng", "shangcheng");
		Step("shangcheng/Button_fanhui", "zhujiemian");
		// The personal page has four exits. The QR page returns to it, while the More page reached
		// from it returns to home, not to grzx.
		Step("zhujiemian/Button_grzx", "grzx");
		Step("grzx/Button_erweima", "ewm");
		Step("ewm/Button_fanhui", "grzx");
		Step("grzx/Button_gengduo", "gengduo");
		Step("gengduo/Button_fanhui", "zhujiemian");
		Step("zhujiemian/Button_grzx", "grzx");
		Step("grzx/Button_zhuye", "zhujiemian");
		Step("zhujiemian/Button_grzx", "grzx");
		Step("grzx/Button_fanhui", "zhujiemian");
		NoErrors();
	}

	[Fact]
	public void HM3_BackKeyWalksBackToHomeThenOffersToQuit()
	{
		// Hides home and shows sc_ygsp instead, so each Escape walks back one level: sc_ygsp, then
		// grzx, then home. The exit-prompt component stays bound on the hidden home object.
		Load(Pages.Replace("\nzhujiemian fanhui", "\n!zhujiemian fanhui").Replace("!sc_ygsp", "sc_ygsp"));
		Player.RunUntilIdle();

		Step(null, "grzx");
		Step("grzx/Button_erweima", "ewm");
		Step(null, "grzx");
		Step(null, "zhujiemian");
		Step("zhujiemian/Button_shangcheng", "shangcheng");
		Step(null, "zhujiemian");
		// Escape on home only opens the quit prompt. Quitting happens only on its confirm button,
		// which also hides the prompt.
		Player.Key(KeyCode.Escape);
		Player.RunUntilIdle();
		Assert.True(Shown("tuichu"));
		Assert.False(Player.QuitCalled);
		Click("tuichu/Button_queding");
		Assert.True(Player.QuitCalled);
		Assert.False(Shown("tuichu"));
		NoErrors();
	}

	[Fact]
	public void HM3_TabsDropdownAndScrollingNotice()
	{
		// A standalone scene with no Globals and no server. The tab bar maps g1..g5 to sprites
		// s1..s5, and only g1 starts active.
		Load(@"
tab
tab/g1
tab/g1/Button_next BoxCollider toanother toanother.chengong=tab/g1 toanother.another=tab/g2
!tab/g2
!tab/g3
!tab/g4
!tab/g5
tab/s1 UISprite
tab/s2 UISprite
tab/s3 UISprite
tab/s4 UISprite
tab/s5 UISprite
tab/bar xianshi xianshi.g1=tab/g1 xianshi.g2=tab/g2 xianshi.g3=tab/g3 xianshi.g4=tab/g4 xianshi.g5=tab/g5 xianshi.sprite1=tab/s1 xianshi.sprite2=tab/s2 xianshi.sprite3=tab/s3 xianshi.sprite4=tab/s4 xianshi.sprite5=tab/s5
title/Button BoxCollider UISprite title_xianshi title_xianshi.xialaxianshi=title/xiala title_xianshi.shang_xia=title/Button
!title/xiala
notice UILabel zitipiao_donghua UILabel.text=欢迎使用城市服务 zitipiao_donghua.aaa=notice
");
		// After 0.35 s of player time the notice has moved its first character to the end once:
		// 欢迎使用城市服务 becomes 迎使用城市服务欢.
		Player.Run(0.35f);
		Assert.Equal("迎使用城市服务欢", Text("notice"));
		// Reads the colours anew on each call, so the two asserts below see the state before and
		// after the click.
		Color[] colours() { return Enumerable.Range(1, 5).Select(i => Get<UISprite>("tab/s" + i).color).ToArray(); }
		Assert.Equal(new[] { Color.red, Color.white, Color.white, Color.white, Color.white }, colours());
		Click("tab/g1/Button_next");
		// Moving from g1 to g2 moves the red marker from s1 to s2, with all other sprites white.
		Assert.Equal(new[] { Color.white, Color.red, Color.white, Color.white, Color.white }, colours());

		// Each tap toggles the dropdown and swaps the button's sprite name between the up and down
		// arrows.
		Click("title/Button");
		Assert.True(Shown("title/xiala"));
		Assert.Equal("箭头向上", Get<UISprite>("title/Button").spriteName);
		Click("title/Button");
		Assert.False(Shown("title/xiala"));
		Assert.Equal("下拉箭头", Get<UISprite>("title/Button").spriteName);
		NoErrors();
	}

	[Fact]
	public void HM4_MorePageCallsTheHotlineShowsNoticesAndTheBigPicture()
	{
		// The More page alone, with no server: hotline dialog, the not-open tip, and the
		// small-to-big picture.
		Load(@"
gengduo
gengduo/Button_VIP BoxCollider gd_dkVIP gd_dkVIP.VIP_call=gengduo/VIP_call
!gengduo/VIP_call
gengduo/VIP_call/Button_call BoxCollider gd_callphone gd_callphone.bohao=gengduo/VIP_call
gengduo/VIP_call/Button_quxiao BoxCollider gd_callquxiao gd_callquxiao.bohao=gengduo/VIP_call
gengduo/Button_chongzhi BoxCollider diji_chongzhi diji_chongzhi.tishi=gengduo/tishi
!gengduo/tishi UILabel tishixiaoshi
gengduo/xiaotu BoxCollider UITexture xstp_big xstp_big.xstp=gengduo/datu_ye xstp_big.xiaotu=gengduo/xiaotu xstp_big.datu=gengduo/datu_ye/datu
!gengduo/datu_ye
gengduo/datu_ye/datu UITexture
");
		Player.RunUntilIdle();

		Click("gengduo/Button_VIP");
		// Cancelling opens no URL, while confirming opens one tel: URL. Both close the dialog.
		Click("gengduo/VIP_call/Button_quxiao");
		Assert.False(Shown("gengduo/VIP_call"));
		Assert.Empty(Player.OpenedUrls);
		Click("gengduo/Button_VIP");
		Click("gengduo/VIP_call/Button_call");
		Assert.Equal(new[] { "tel:4000000000" }, Player.OpenedUrls);
		Assert.False(Shown("gengduo/VIP_call"));

		Click("gengduo/Button_chongzhi");
		Assert.Equal("暂无开放", Text("gengduo/tishi"));
		// The tip shows its text and has hidden itself within 1.3 s of player time.
		Player.Run(1.3f);
		Assert.False(Shown("gengduo/tishi"));

		Click("gengduo/xiaotu");
		// While the small picture has no texture, the tap does not open the big page.
		Assert.False(Shown("gengduo/datu_ye"));
		var picture = Get<UITexture>("gengduo/xiaotu").mainTexture = new Texture2D(new byte[] { 1 });
		Click("gengduo/xiaotu");
		// Assert.Same requires the big picture to use the very texture object of the small one,
		// not a copy.
		Assert.Same(picture, Get<UITexture>("gengduo/datu_ye/datu").mainTexture);
		NoErrors();
	}
}
