using UnityEngine;
using Xunit;

/// <summary>RG1, RG2, HM1-HM4: the region choice, the home ads, notices, navigation and the More page.</summary>
public class RegionHomeTests : JobTest
{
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
""UI Root_xian/xian_return"" fanhui_xuanze fanhui_xuanze.xuane=""UI Root_xian"" fanhui_xuanze.zhuye=zhujiemian fanhui_xuanze.jidan_ye=kuaidi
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

	static bool Shown(string path) { return GameObject.Find(path) != null; }

	/// <summary>The labels of the items that a region loader put under its page.</summary>
	static string[] Items(string page)
	{
		var t = Go(page).transform;
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).Where(g => g.name.StartsWith("item"))
			.Select(g => g.GetComponent<UILabel>().text).ToArray();
	}

	/// <summary>The banner slots, as the inspector wires them.</summary>
	static dao_guanggao Banners()
	{
		var gg = Get<dao_guanggao>("zhujiemian/sangegg");
		gg.g1 = Enumerable.Range(1, 5).Select(i => Get<UITexture>("zhujiemian/sangegg/g" + i)).ToArray();
		gg.contents = new string[5];
		return gg;
	}

	static string Project(string file)
	{
		var d = new DirectoryInfo(AppContext.BaseDirectory);
		while (!File.Exists(Path.Combine(d.FullName, "CityServices.slnx"))) d = d.Parent;
		return Path.Combine(d.FullName, file);
	}

	/// <summary>sheng, shi, xian (or the address_ ones) of an xml file under APP_DATA.</summary>
	(string, string, string) Saved(string file, string prefix = "")
	{
		var x = System.Xml.Linq.XElement.Load(Path.Combine(data, file));
		return ((string)x.Element(prefix + "sheng"), (string)x.Element(prefix + "shi"), (string)x.Element(prefix + "xian"));
	}

	[Fact]
	public void RG1_ChooseProvinceCityCountyForHome()
	{
		StartServer();
		Load(Regions);
		Player.RunUntilIdle();

		Click("zhujiemian/Button_diqu");
		Assert.False(Shown("zhujiemian"));
		Assert.Equal(new[] { "河南省", "河北省" }, Items("UI Root_sheng"));
		Click("UI Root_sheng/item1/Button");
		Assert.False(Shown("UI Root_sheng"));
		Assert.Equal(new[] { "许昌市", "郑州市" }, Items("UI Root_shi"));
		Click("UI Root_shi/item2/Button");
		Assert.Equal(new[] { "金水区", "二七区" }, Items("UI Root_xian"));
		Assert.Equal(new Vector3(0, 480, 0), Go("UI Root_xian/item2").transform.localPosition);
		Click("UI Root_xian/item1/Button");

		Assert.False(Shown("UI Root_xian"));
		Assert.Equal("金水区", Text("zhujiemian/choiceCITY"));
		var region = Get<diqu_xinxi>("quanjudizhi_xinxi");
		Assert.Equal(("河南省", "郑州市", "金水区"), (region.sheng, region.shi, region.xian));
		Assert.Equal(("河南省", "郑州市", "金水区"), Saved("person.xml"));
		Assert.False(File.Exists(Path.Combine(data, "city_tranform.xml")));
		NoErrors();
	}

	[Fact]
	public void RG1_ChooseRegionForTheParcelForm()
	{
		StartServer();
		Load(Regions.Replace("\nzhujiemian\n", "\n!zhujiemian\n").Replace("!kuaidi", "kuaidi"));
		Player.RunUntilIdle();

		Click("kuaidi/Button_xuanqu");
		Click("UI Root_sheng/item1/Button");
		Click("UI Root_shi/item1/Button");
		Assert.Equal(new[] { "魏都区", "建安区" }, Items("UI Root_xian"));
		Click("UI Root_xian/item2/Button");

		Assert.True(Shown("kuaidi"));
		Assert.False(Shown("zhujiemian"));
		Assert.Equal("河南省,许昌市,建安区", Text("kuaidi/diqu"));
		Assert.Equal(("河南省", "许昌市", "建安区"), Saved("city_tranform.xml", "address_"));
		Assert.Equal(("河南省", "许昌市", "魏都区"), Saved("person.xml"));
		NoErrors();
	}

	[Fact]
	public void RG1_BackFromEachStepAndNoNetwork()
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
		Click("UI Root_shi/shi_return");
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("UI Root_shi"));

		Click("zhujiemian/Button_diqu");
		Click("UI Root_sheng/item1/Button");
		Player.Key(KeyCode.Escape);
		Player.RunUntilIdle();
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("UI Root_shi"));

		Player.Offline = true;
		Click("zhujiemian/Button_diqu");
		Assert.Empty(Items("UI Root_sheng"));
		NoErrors();
	}

	[Fact]
	public void RG2_QuickCityChoiceSetsRegionWeatherCodeAndReloadsTheBanners()
	{
		StartServer();
		Player.Offline = true;
		Load(Home + @"
dizhixuanze
dizhixuanze/Button_jianan BoxCollider dizhi_xuanze dizhi_xuanze.dizhixuanze=dizhixuanze dizhi_xuanze.zhujiemian=zhujiemian dizhi_xuanze.xianqu=建安区
");
		var gg = Banners();
		Get<dizhi_xuanze>("dizhixuanze/Button_jianan").testTxt = new TextAsset(File.ReadAllText(Project("Resources/chengshi.txt")));
		Player.RunUntilIdle();
		Assert.All(gg.g1, t => Assert.Null(t.mainTexture));

		Player.Offline = false;
		Click("dizhixuanze/Button_jianan");

		Assert.False(Shown("dizhixuanze"));
		Assert.Equal("建安区", Text("zhujiemian/choiceCITY"));
		var region = Get<diqu_xinxi>("quanjudizhi_xinxi");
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
		Assert.Equal(new[] { "夏季外卖节", "商城新品上架", "社区洗衣", "快递代发", "招聘专区" }, gg.title);

		Click("zhujiemian/sangegg");
		Assert.False(Shown("zhujiemian"));
		Assert.Equal("夏季外卖节", Text("wenzi2"));
		Assert.Equal("全场外卖满30减10 。 ", Text("wenzi3"));
		Assert.NotNull(Get<UITexture>("tupian1").mainTexture);
		Assert.Equal("活动时间：7月1日至7月31日", Text("wenzi4"));

		var article = Go("tuwenhunpai_gg").transform;
		Click("gg_ye/Button_list");
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("gg_ye"));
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
	public void HM1_NoNetworkLeavesTheBannersEmptyAndATapOpensNothing()
	{
		StartServer();
		Player.Offline = true;
		Load(Home);
		var gg = Banners();
		Player.RunUntilIdle();

		Click("zhujiemian/sangegg");
		Assert.All(gg.g1, t => Assert.Null(t.mainTexture));
		Assert.True(Shown("zhujiemian"));
		Assert.False(Shown("gg_ye"));
		NoErrors();
	}

	[Fact]
	public void HM2_AnnouncementOpensItsDetailAndBackGoesToListThenHome()
	{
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
}
