/*
 * Tests that build a UI scene from a text description, tap objects by path and check labels, grid
 * rows, store tables, opened URLs and alerts for the voucher, promotion, delivery and developer
 * screens. Scene appends a section to Base, swaps "~" for the quoted root name and runs the player
 * until idle, so every assertion sees the state after coroutines and requests have settled. Each
 * test that needs data starts the server and writes the person before building the scene.
 * Player.Offline, the DEVICE_LOCATION environment variable and the redirected Console output are
 * shared process state that tests switch on and off mid-test.
 */
using UnityEngine;
using Xunit;

/// <summary>Vouchers (CP1, CP2), promotions (CP3), community delivery (CM1) and the developer screens (DV1).</summary>
public class VoucherCommunityDevTests : JobTest
{
	/// <summary>
	/// Shared first lines of every scene, which put a Person_Msg on panduandenglu and a diqu_xinxi
	/// on quanjudizhi_xinxi; tests fetch those components by these names to change login state or
	/// region without rebuilding the scene.
	/// </summary>
	const string Base = @"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
";

	/// <summary>Builds the scene; "~" stands for the quoted root name given.</summary>
	static void Scene(string text, string root = "UI Root_tuangou_sj") { Load((Base + text).Replace("~", "\"" + root + "\"")); Player.RunUntilIdle(); }

	/// <summary>The label under each row of a grid, in order.</summary>
	static List<string> Rows(string grid, string label = "dianming")
	{
		// Rows are read in child-index order, so index 0 is the first row of the grid.
		var t = Go(grid).transform;
		// Children without the named label are dropped by the Where, so the count covers only rows
		// that have that label; for example, Rows(grid, "time") returns the time label of each row
		// instead of the shop name.
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).Find(label)).Where(l => l != null).Select(l => l.GetComponent<UILabel>().text).ToList();
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so this is false both for a hidden object and
	/// for one that does not exist.
	/// </summary>
	static bool Active(string path) { return GameObject.Find(path) != null; }

	// The picker's category buttons: name, keyword.
	static string Picker(params string[] buttons)
	{
		// Arguments come in name/keyword pairs; an odd count makes buttons[i + 1] throw on the
		// last name.
		var s = "";
		// Each pair adds two scene lines: the tg_fenlei_xz button carrying the keyword, and its
		// Label showing the same keyword. Picker("Button_ms", "美食") gives keyword=美食 and Label
		// text 美食, which is what the heading shows after that button is tapped.
		for (int i = 0; i < buttons.Length; i += 2)
			s += "~/xuanze/wm_tgfl_UIGrid/" + buttons[i] + " tg_fenlei_xz BoxCollider tg_fenlei_xz.keyword=" + buttons[i + 1] + " tg_fenlei_xz.tg_xuanze=~/xuanze tg_fenlei_xz.yhq=~/yhq tg_fenlei_xz.yhxx=~/yhxx tg_fenlei_xz.ziji=~/tab/yhq tg_fenlei_xz.yhxx_l=~/tab/yhxx\n"
				+ "~/xuanze/wm_tgfl_UIGrid/" + buttons[i] + "/Label UILabel UILabel.text=" + buttons[i + 1] + "\n";
		// The "~" marks are left in place for Scene to replace with the root name.
		return s;
	}

	/// <summary>
	/// Seven category buttons, the list loader and load-more objects, and the Button_weixiafei
	/// entry, which is bound to all seven buttons and to the heading label whose text the tests
	/// read back.
	/// </summary>
	static readonly string Vouchers = Picker("Button_all", "全部", "Button_ms", "美食", "Button_jd", "酒店", "Button_dy", "电影", "Button_xx", "休闲", "Button_lr", "丽人", "Button_KTV", "KTV") + @"
~/sjtg_jz tg_jz_shangjia tg_jz_shangjia.grid=~/yhq/list/wm_sjyhq_UIGrid tg_jz_shangjia.xilaliebiao=~/yhq/list tg_jz_shangjia.tishi_xiaoxi=~/yhq/tishi tg_jz_shangjia.shuaxin_tishi=~/yhq/shuaxin tg_jz_shangjia.yhquan=~/yhq tg_jz_shangjia.yhxx=~/yhxx tg_jz_shangjia.qbyhq=~/tab/yhq tg_jz_shangjia.sxl=~/tab/xian tg_jz_shangjia.qbyhxx=~/tab/yhxx
~/yhqsj_jzgd yhq_sj_jzgd yhq_sj_jzgd.grid=~/yhq/list/wm_sjyhq_UIGrid
~/yhq/list/wm_sjyhq_UIGrid UIGrid
~/yhq/list UIPanel
!~/yhq/tishi UILabel
~/yhq/shuaxin
!~/yhxx
~/tab/yhq UILabel
~/tab/xian UISprite
~/tab/yhxx UILabel
~/Button_tgxuanze/Label UILabel
~/shang_xia_Sprite UISprite
~/shangjia
~/Button_weixiafei youhuiquan BoxCollider youhuiquan.shangjia=~/shangjia youhuiquan.youhuiq=~/yhq youhuiquan.xuanzexianshi=~/Button_tgxuanze/Label youhuiquan.all=~/xuanze/wm_tgfl_UIGrid/Button_all youhuiquan.ms=~/xuanze/wm_tgfl_UIGrid/Button_ms youhuiquan.jd=~/xuanze/wm_tgfl_UIGrid/Button_jd youhuiquan.dy=~/xuanze/wm_tgfl_UIGrid/Button_dy youhuiquan.xx=~/xuanze/wm_tgfl_UIGrid/Button_xx youhuiquan.lr=~/xuanze/wm_tgfl_UIGrid/Button_lr youhuiquan.KTV=~/xuanze/wm_tgfl_UIGrid/Button_KTV
sjyhq_xq yhqsj_to_xq yhqsj_to_xq.tg_dianpu=~ yhqsj_to_xq.youhuiquanxinxi=djqxq
!djqxq
djqxq/shangjia_ming UILabel
djqxq/shangjia_dizhi UILabel
djqxq/xiaofeitishi UILabel
djqxq/price UILabel
djqxq/yhq_xq_tupian UITexture youhuiquan_jztupian
djqxq/Button_lijiqianggou dianjilingqu_djq BoxCollider dianjilingqu_djq.tishi=djqxq/tishi dianjilingqu_djq.tishixiaoxi=djqxq/tishi/Label
!djqxq/tishi
djqxq/tishi/Label UILabel
djqxq/Button_tel dijia_dadianhua BoxCollider dijia_dadianhua.calltel=djqxq/calltel
!djqxq/calltel
djqxq/calltel/Button_call suercall_tel BoxCollider suercall_tel.calltel=djqxq/calltel suercall_tel.aaa=djqxq/Button_tel
djqxq/Button_fanhui fahui BoxCollider fahui.daijinquanxiangqing=djqxq fahui.djqlist=~
";

	/// <summary>
	/// A full path that includes the default root, so it is valid only for scenes built with
	/// Scene's default root.
	/// </summary>
	const string VGrid = "UI Root_tuangou_sj/yhq/list/wm_sjyhq_UIGrid";

	[Fact]
	public void CP1_VouchersByCategoryLoadMoreDetailClaimAndCall()
	{
		StartServer();
		WritePerson("demo_user", "demo123", "河南省", "许昌市", "魏都区");
		Scene(Vouchers);

		// The first load shows 15 rows; after load-more there are 18 in total, so three rows
		// arrive on the second page.
		Click("UI Root_tuangou_sj/Button_weixiafei");
		var all = Rows(VGrid);
		Assert.Equal(15, all.Count);
		Assert.Equal("麦霸KTV", all[0]);
		// sjtg_jzgd is the load-more object. It stays active while more rows remain and is gone
		// once the last page has been added.
		Assert.True(Active("sjtg_jzgd"));
		Assert.NotNull(Get<UITexture>(VGrid + "/item1/UItex").mainTexture);
		Assert.Equal("代金券", Text("UI Root_tuangou_sj/Button_tgxuanze/Label"));

		Click("sjtg_jzgd");
		// The new page is appended after the first 15 rows, not swapped in, so Skip(15) yields
		// exactly the three new names.
		Assert.Equal(new[] { "胖东来餐厅", "春都饺子馆", "老许昌烩面" }, Rows(VGrid).Skip(15));
		Assert.False(Active("sjtg_jzgd"));

		// Picking a category reloads the list from its first page, sets the heading to the keyword
		// and closes the picker.
		Click("UI Root_tuangou_sj/xuanze/wm_tgfl_UIGrid/Button_ms");
		Assert.Equal("老街炖菜", Rows(VGrid)[0]);
		Assert.Equal("美食", Text("UI Root_tuangou_sj/Button_tgxuanze/Label"));
		Assert.False(Active("UI Root_tuangou_sj/xuanze"));
		Click("sjtg_jzgd");
		var food = Rows(VGrid);
		// The 美食 filter has 16 rows: 15 on the first page and one more after load-more.
		Assert.Equal(16, food.Count);
		Assert.Equal("老许昌烩面", food[15]);

		// In the filtered list, item1 is the voucher with ID 16, which the claim check below looks
		// up in user_vouchers.
		Click(VGrid + "/item1");
		Assert.False(Active("UI Root_tuangou_sj"));
		Assert.Equal("老街炖菜", Text("djqxq/shangjia_ming"));
		Assert.Equal("魏都区示例路16号", Text("djqxq/shangjia_dizhi"));
		Assert.Equal("每桌限用一张，节假日通用", Text("djqxq/xiaofeitishi"));
		Assert.Equal("￥ 95", Text("djqxq/price"));
		Assert.NotNull(Get<UITexture>("djqxq/yhq_xq_tupian").mainTexture);

		// The claim writes one user_vouchers row for this user and voucher ID. A second claim is
		// refused with its own message.
		Click("djqxq/Button_lijiqianggou");
		Assert.Equal("已成功获取，请到个人中心查看", Text("djqxq/tishi/Label"));
		Assert.Single(store.Table("user_vouchers"), r => (string)r["用户名"] == "demo_user" && (string)r["优惠券ID"] == "16");
		Click("djqxq/Button_lijiqianggou");
		Assert.Equal("你已有该类型的代金券未消费", Text("djqxq/tishi/Label"));

		// The tel button only opens the calltel panel. The call button records exactly one tel:
		// URL and hides the panel again.
		Click("djqxq/Button_tel");
		Click("djqxq/calltel/Button_call");
		Assert.Equal("tel:13800001016", Player.OpenedUrls.Single());
		Assert.False(Active("djqxq/calltel"));

		// Going back hides the detail and shows the list again. Its first row is 麦霸KTV, as on the
		// unfiltered first load, not 老街炖菜 from the food filter.
		Click("djqxq/Button_fanhui");
		Assert.False(Active("djqxq"));
		Assert.Equal("麦霸KTV", Rows(VGrid)[0]);
		NoErrors();
	}

	[Fact]
	public void CP1_NoVouchersNoNetworkAndClaimWithoutLogin()
	{
		StartServer();
		// A logged-out person in a region that has no vouchers, so the first load shows the
		// empty-list message.
		WritePerson(null, "", "河北省", "石家庄市", "长安区");
		Scene(Vouchers);
		Click("UI Root_tuangou_sj/Button_weixiafei");
		Assert.Equal("暂无信息", Text("UI Root_tuangou_sj/yhq/tishi"));

		// The region is switched on the live component, so the next tap loads the region that has
		// vouchers without building the scene again.
		var region = Get<diqu_xinxi>("quanjudizhi_xinxi");
		(region.sheng, region.shi, region.xian) = ("河南省", "许昌市", "魏都区");
		Click("UI Root_tuangou_sj/Button_weixiafei");
		// A load-more attempt made offline adds no rows. The online retry still brings the total
		// to 18, so the failed attempt neither added rows nor skipped the page.
		Player.Offline = true;
		Click("sjtg_jzgd");
		Player.Offline = false;
		Click("sjtg_jzgd");
		Assert.Equal(18, Rows(VGrid).Count);
		Click(VGrid + "/item1");
		Click("djqxq/Button_lijiqianggou");
		Assert.Equal("请先登录", Text("djqxq/tishi/Label"));

		// Login is faked by setting the Person_Msg fields directly.
		var person = Get<Person_Msg>("panduandenglu");
		(person.shifoudenglu, person.username) = (true, "demo_user");
		// With login set but no network, the claim fails with the retry message and not the login
		// message.
		Player.Offline = true;
		Click("djqxq/Button_lijiqianggou");
		Assert.Equal("网络错误，请重新点击", Text("djqxq/tishi/Label"));
		// Going back reloads the list while still offline, which shows the network message and
		// leaves the grid with no rows.
		Click("djqxq/Button_fanhui");
		Assert.Equal("网络不给力", Text("UI Root_tuangou_sj/yhq/tishi"));
		Assert.Empty(Rows(VGrid));
		NoErrors();
	}

	/// <summary>
	/// The personal-centre entry and the my-vouchers root. The two yishiyong_yhq buttons differ
	/// only in shifoushiyong=true and in which label each treats as ziji or qita. Doubled quotes in
	/// the verbatim string become literal quotes, so names with spaces such as "Scroll View"
	/// survive the scene parser.
	/// </summary>
	const string MyVouchers = @"
grzx
grzx/Button_djq dao_daijiquan BoxCollider dao_daijiquan.grzx=grzx dao_daijiquan.wode_djq=~ dao_daijiquan.xianshi_huangse=grzx/Button_djq/Label dao_daijiquan.sfdl=panduandenglu dao_daijiquan.dltishi=grzx/tishi
grzx/Button_djq/Label UILabel
!grzx/tishi UILabel
!~
~/user_yhq_jz jizai_yhq jizai_yhq.grid=~/list/UIGrid_huodeyouhu jizai_yhq.xilaliebiao=~/list jizai_yhq.meiyoujiegou=~/meiyou
~/jzgd_user_yhq jzgd_yhq jzgd_yhq.grid=~/list/UIGrid_huodeyouhu
~/list/UIGrid_huodeyouhu UIGrid
~/list UIPanel
!~/meiyou
~/Button_wsy yishiyong_yhq BoxCollider yishiyong_yhq.ziji=~/Button_wsy/Label yishiyong_yhq.qita=~/Button_ysy/Label
~/Button_wsy/Label UILabel
~/Button_ysy yishiyong_yhq BoxCollider yishiyong_yhq.shifoushiyong=true yishiyong_yhq.ziji=~/Button_ysy/Label yishiyong_yhq.qita=~/Button_wsy/Label
~/Button_ysy/Label UILabel
~/Button_fanhui yhq_fanhui BoxCollider yhq_fanhui.use_yhq=~ yhq_fanhui.grzx=grzx
~/dakaishanchu daikaishanchu daikaishanchu.shanchuye=~/shanchuye
!~/shanchuye
~/shanchuye/""Scroll View""/Texture/Button_sure d_shanchu_sure BoxCollider d_shanchu_sure.grid=~/list/UIGrid_huodeyouhu d_shanchu_sure.ziji=~/shanchuye d_shanchu_sure.xianshi=~/list
~/shanchuye/""Scroll View""/Texture/Button_no NO_shanchu BoxCollider NO_shanchu.shanchu=~/shanchuye
~/user_yhq_tiaozhuan user_yhq_tiaozhuan user_yhq_tiaozhuan.yonghu_xq=""UI Root_user_youhuixiangqing"" user_yhq_tiaozhuan.yhq_list=~
!""UI Root_user_youhuixiangqing""
""UI Root_user_youhuixiangqing/tishi"" UILabel
""UI Root_user_youhuixiangqing/jiazhi"" UILabel
""UI Root_user_youhuixiangqing/jiezhiriqi"" UILabel
""UI Root_user_youhuixiangqing/yanzhenma"" UILabel
""UI Root_user_youhuixiangqing/title/zhuangtai"" UILabel
""UI Root_user_youhuixiangqing/title/t1"" UILabel
""UI Root_user_youhuixiangqing/Button_fanhui"" xinxi_fanhui BoxCollider xinxi_fanhui.yhq_xq=""UI Root_user_youhuixiangqing"" xinxi_fanhui.yhq_list=~
";

	/// <summary>
	/// Short path tails. Sure contains Scroll View unquoted, because the quotes in the scene text
	/// only delimit the name.
	/// </summary>
	const string MGrid = "UIGrid_huodeyouhu", Sure = "shanchuye/Scroll View/Texture/Button_sure", Xq = "UI Root_user_youhuixiangqing/";

	[Fact]
	public void CP2_MyVouchersUnusedUsedLoadMoreDetailDelete()
	{
		StartServer();
		// Sixteen vouchers, IDs 1 to 16, are created for bob through the server before the scene
		// exists, which gives one full page of 15 and one row left over.
		for (int id = 1; id <= 16; id++) Post("Key", "k", "Type", "VoucherMake", "CouponID", id.ToString(), "Uname", "bob");
		WritePerson("bob", "pw", "河南省", "许昌市", "魏都区");
		Scene(MyVouchers, "UI Root_wdyhq");

		Click("grzx/Button_djq");
		Assert.False(Active("grzx"));
		Assert.Equal(15, Rows(MGrid).Count);
		Assert.Equal("老街炖菜", Rows(MGrid)[0]);
		Click("user_yhq_jzgd");
		Assert.Equal(16, Rows(MGrid).Count);
		Assert.Equal("老许昌烩面", Rows(MGrid)[15]);
		Assert.False(Active("user_yhq_jzgd"));

		// item1 is the voucher with ID 16; its serial is read from the store so the expected
		// verification text matches whatever serial was issued.
		Click(MGrid + "/item1");
		Assert.False(Active("UI Root_wdyhq"));
		var serial = (string)store.Table("user_vouchers").Single(r => (string)r["用户名"] == "bob" && (string)r["优惠券ID"] == "16")["序列号"];
		// The six labels are compared as one tuple, so a failure shows all of them together.
		Assert.Equal(("每桌限用一张，节假日通用", "95", "2030-12-31", "验证码：   " + serial, "未使用", "老街炖菜"),
			(Text(Xq + "tishi"), Text(Xq + "jiazhi"), Text(Xq + "jiezhiriqi"), Text(Xq + "yanzhenma"), Text(Xq + "title/zhuangtai"), Text(Xq + "title/t1")));
		Click(Xq + "Button_fanhui");
		Assert.False(Active("UI Root_user_youhuixiangqing"));

		// Cancelling the delete dialog only hides it. Confirming deletes item2 (面点王) from the grid
		// and from the store: 16 rows become 15 in both.
		Click(MGrid + "/item3/shanchu");
		Click("shanchuye/Scroll View/Texture/Button_no");
		Assert.False(Active("shanchuye"));
		Click(MGrid + "/item2/shanchu");
		Click(Sure);
		Assert.False(Active("shanchuye"));
		Assert.DoesNotContain("面点王", Rows(MGrid));
		Assert.Equal(15, Rows(MGrid).Count);
		Assert.Equal(15, store.Table("user_vouchers").Count(r => (string)r["用户名"] == "bob"));

		// Vouchers 1 and 2 are marked used directly in the store, so the used tab lists just those
		// two and the unused tab lists the other 13 (15 minus 2).
		foreach (var r in store.Table("user_vouchers").Where(r => (string)r["用户名"] == "bob" && int.Parse((string)r["优惠券ID"]) <= 2)) r["状态"] = "已使用";
		Click("UI Root_wdyhq/Button_ysy");
		Assert.Equal(new[] { "春都饺子馆", "老许昌烩面" }, Rows(MGrid));
		Click("UI Root_wdyhq/Button_wsy");
		Assert.Equal(13, Rows(MGrid).Count);

		// The grid transform is taken while the list is still shown. After going back it has zero
		// children, so leaving clears the rows.
		var grid = Go(MGrid).transform;
		Click("UI Root_wdyhq/Button_fanhui");
		Assert.True(Active("grzx"));
		Assert.False(Active("UI Root_wdyhq"));
		Assert.Equal(0, grid.childCount);
		NoErrors();
	}

	[Fact]
	public void CP2_LoginFirstNoNetworkAndNoVouchers()
	{
		StartServer();
		WritePerson(null, "", "河南省", "许昌市", "魏都区");
		Scene(MyVouchers, "UI Root_wdyhq");
		Click("grzx/Button_djq");
		// Without login the entry shows a message and the list root stays hidden.
		Assert.Equal("请先登陆或注册", Text("grzx/tishi"));
		Assert.False(Active("UI Root_wdyhq"));

		var person = Get<Person_Msg>("panduandenglu");
		(person.shifoudenglu, person.username) = (true, "carol");
		Click("grzx/Button_djq");
		Assert.True(Active("UI Root_wdyhq/meiyou"));
		Click("UI Root_wdyhq/Button_fanhui");
		// Offline, the same empty marker is shown and no rows are added.
		Player.Offline = true;
		Click("grzx/Button_djq");
		Assert.True(Active("UI Root_wdyhq/meiyou"));
		Assert.Empty(Rows(MGrid));
		NoErrors();
	}

	/// <summary>
	/// Button_yhxx is bound to both tabs, so one tap hides the voucher panel, shows the promotions
	/// panel and switches the tab labels and the marker sprite.
	/// </summary>
	const string Promotions = @"
~/Button_yhxx huoquyouhuixinxi BoxCollider huoquyouhuixinxi.yhq=~/yhq huoquyouhuixinxi.yh_msg=~/yhxx huoquyouhuixinxi.flxz=~/xuanze huoquyouhuixinxi.ziji=~/tab/yhxx huoquyouhuixinxi.qta=~/tab/yhq huoquyouhuixinxi.scrow=~/yhxx/list huoquyouhuixinxi.grid=~/yhxx/list/UIGrid_yhmsg huoquyouhuixinxi.tishi=~/yhxx/tishi huoquyouhuixinxi.zhengzaijiazai=~/yhxx/jiazai huoquyouhuixinxi.sxl=~/tab/xian
~/yhq
!~/yhxx
~/yhxx/list UIPanel
~/yhxx/list/UIGrid_yhmsg UIGrid
!~/yhxx/tishi UILabel
!~/yhxx/jiazai
~/xuanze
~/tab/yhq UILabel
~/tab/xian UISprite
~/tab/yhxx UILabel
~/jzgd_yhmsg jzgd_yhmsg jzgd_yhmsg.grid=~/yhxx/list/UIGrid_yhmsg
yhmsg_xiangqing dao_xiangqingye dao_xiangqingye.yhq_list=~ dao_xiangqingye.yhqxq=yhxxxq
!yhxxxq
yhxxxq/jz_yhxx_Camera jz_yhxxxq jz_yhxxxq.dianming=yhxxxq/dianming jz_yhxxxq.weizhi=yhxxxq/view jz_yhxxxq.leibiao_weizhi=yhxxxq/view/tuwenhunpai_gg jz_yhxxxq.wangluo_tishi=yhxxxq/wangluo
yhxxxq/dianming UILabel
yhxxxq/view UIPanel
yhxxxq/view/tuwenhunpai_gg/wenzi1 UILabel
yhxxxq/wangluo
yhxxxq/Button_tel dijia_dadianhua BoxCollider dijia_dadianhua.calltel=yhxxxq/calltel
!yhxxxq/calltel
yhxxxq/calltel/Button_quxiao qxyhxxcalltel BoxCollider qxyhxxcalltel.calltel=yhxxxq/calltel
";

	[Fact]
	public void CP3_PromotionsLoadMoreDetailAndCall()
	{
		StartServer();
		Scene(Promotions);
		Click("UI Root_tuangou_sj/Button_yhxx");
		Assert.False(Active("UI Root_tuangou_sj/yhq"));
		// As with vouchers, the first page has 15 rows and load-more adds the 16th, then hides
		// yhxxdj_jzgd.
		Assert.Equal(15, Rows("UIGrid_yhmsg").Count);
		Assert.Equal(("老街炖菜", "截止时间：2030-12-16"), (Rows("UIGrid_yhmsg")[0], Rows("UIGrid_yhmsg", "time")[0]));
		Assert.NotNull(Get<UITexture>("UIGrid_yhmsg/item1/UItex").mainTexture);
		Click("yhxxdj_jzgd");
		Assert.Equal(16, Rows("UIGrid_yhmsg").Count);
		Assert.Equal("老许昌烩面", Rows("UIGrid_yhmsg")[15]);
		Assert.False(Active("yhxxdj_jzgd"));
		// Each row keeps its own shop phone number, so item1 and item16 hold different numbers.
		Assert.Equal(("13800001016", "13800001001"), (Get<yhxx_item>("UIGrid_yhmsg/item1").shop_tel, Get<yhxx_item>("UIGrid_yhmsg/item16").shop_tel));

		Click("UIGrid_yhmsg/item1");
		Assert.False(Active("UI Root_tuangou_sj"));
		Assert.Equal("老街炖菜", Text("yhxxxq/dianming"));
		// wenzi2, wenzi3 and tupian1 are not in the scene text; they appear under tuwenhunpai_gg
		// only once the detail has been built from the promotion content.
		Assert.Equal("周末全场八折", Text("tuwenhunpai_gg/wenzi2"));
		Assert.Equal("周末全场八折，详情请到店咨询 。 ", Text("tuwenhunpai_gg/wenzi3"));
		Assert.NotNull(Get<UITexture>("tuwenhunpai_gg/tupian1").mainTexture);

		// Cancelling the call panel hides it and opens no URL.
		Click("yhxxxq/Button_tel");
		Assert.True(Active("yhxxxq/calltel"));
		Click("yhxxxq/calltel/Button_quxiao");
		Assert.False(Active("yhxxxq/calltel"));
		Assert.Empty(Player.OpenedUrls);
		NoErrors();
	}

	[Fact]
	public void CP3_PromotionImageQuotedWithLdquo()
	{
		StartServer();
		// The content is changed before the scene loads, so the detail parses an img tag whose
		// attributes are quoted with &ldquo; entities instead of plain quotes, and the image must
		// still load.
		store.Table("promotions").Single(r => (string)r["店名"] == "老街炖菜")["内容"] = "<p>八折</p><img src=&ldquo;http://www.content-host.example/upload/yhxx16.jpg&ldquo; width=&ldquo;800&ldquo; height=&ldquo;400&ldquo;>";
		Scene(Promotions);
		Click("UI Root_tuangou_sj/Button_yhxx");
		Click("UIGrid_yhmsg/item1");
		Assert.NotNull(Get<UITexture>("tuwenhunpai_gg/tupian1").mainTexture);
		NoErrors();
	}

	[Fact]
	public void CP3_NoPromotionsAndNoNetwork()
	{
		StartServer();
		WritePerson(null, "", "河北省", "石家庄市", "长安区");
		Scene(Promotions);
		Click("UI Root_tuangou_sj/Button_yhxx");
		// A region without promotions shows the empty message. Offline, the same label shows the
		// network message instead.
		Assert.Equal("暂无信息", Text("UI Root_tuangou_sj/yhxx/tishi"));
		Player.Offline = true;
		Click("UI Root_tuangou_sj/Button_yhxx");
		Assert.Equal("网络错误，请检查网络", Text("UI Root_tuangou_sj/yhxx/tishi"));
		NoErrors();
	}

	/// <summary>
	/// Two entry points: the shequ page opens the request form, and grzx/Button_smps opens the list
	/// page wdsmps. The form binds only address, phone and content inputs.
	/// </summary>
	const string Delivery = @"
shequ/Button_smps sq_smps BoxCollider sq_smps.shequ_ye=shequ sq_smps.tijiaoye=~ sq_smps.tishi=shequ/tishi
!shequ/tishi UILabel
shequ/Button_dk dk_smps BoxCollider dk_smps.tishi=shequ/tishi
!~
~/dizhi UIInput
~/tel UIInput
~/content UIInput
~/sq_tjorder tjsc_smps BoxCollider tjsc_smps.dizhi=~/dizhi tjsc_smps.tel=~/tel tjsc_smps.content=~/content tjsc_smps.tishi=~/tishi tjsc_smps.fanhuiye=shequ tjsc_smps.tijiao_ye=~ tjsc_smps.ziji=~/sq_tjorder
!~/tishi UILabel
~/Button_fanhui smps_sczy BoxCollider smps_sczy.sqzyl=shequ smps_sczy.smpsy=~
grzx/Button_smps djjz_smps BoxCollider djjz_smps.grzx=grzx djjz_smps.smps_ye=wdsmps djjz_smps.tishi=grzx/tishi
!grzx/tishi UILabel
!wdsmps
wdsmps/jz_smps grzxjz_smps grzxjz_smps.grid=wdsmps/list/UIGrid_smps grzxjz_smps.xilaliebiao=wdsmps/list grzxjz_smps.tishi=wdsmps/tishi grzxjz_smps.shuanxi=wdsmps/shuaxin
wdsmps/list UIPanel
wdsmps/list/UIGrid_smps UIGrid
!wdsmps/tishi UILabel
!wdsmps/shuaxin
";

	/// <summary>
	/// Valid only when the scene root is "UI Root_smps".
	/// </summary>
	const string Form = "UI Root_smps/";

	/// <summary>Fills the request form and taps submit; returns the form's message.</summary>
	static string Submit(string address, string tel, string content)
	{
		// The inputs are set through the submit component's own fields, so the values go to
		// exactly the UIInputs it reads. tishi is read after the click, once the player has run
		// until idle.
		var form = Get<tjsc_smps>(Form + "sq_tjorder");
		(form.dizhi.value, form.tel.value, form.content.value) = (address, tel, content);
		Click(Form + "sq_tjorder");
		return form.tishi.text;
	}

	[Fact]
	public void CM1_DeliveryRequestsAndMyRequests()
	{
		StartServer();
		WritePerson("bob", "pw", "河南省", "许昌市", "魏都区");
		Scene(Delivery, "UI Root_smps");
		// Button_dk only shows a message and opens nothing.
		Click("shequ/Button_dk");
		Assert.Equal("即将开放，尽请期待", Text("shequ/tishi"));
		Click("shequ/Button_smps");
		Assert.False(Active("shequ"));
		Click(Form + "Button_fanhui");
		Assert.True(Active("shequ"));
		Assert.False(Active("UI Root_smps"));

		foreach (var want in new[] { "买一袋大米", "取一件快递" })
		{
			Click("shequ/Button_smps");
			// Each successful submit returns to shequ and hides the form, so the loop reopens the
			// form before every request.
			Assert.Equal("订单已提交，请到个人中心查看", Submit("魏都区示例路9号", "13800000009", want));
			Assert.True(Active("shequ"));
			Assert.False(Active("UI Root_smps"));
		}
		// The form has no county input, so the stored 县区 matches the region written for bob.
		Assert.Equal(2, store.Table("smps").Count(r => (string)r["用户名"] == "bob" && (string)r["县区"] == "魏都区" && (string)r["电话"] == "13800000009"));

		Click("grzx/Button_smps");
		Assert.False(Active("grzx"));
		// The list shows the later request first, and each row's content label carries a prefix
		// before the text that was entered.
		Assert.Equal(new[] { "用户需求：取一件快递", "用户需求：买一袋大米" }, Rows("UIGrid_smps", "content"));
		Assert.Equal(("待配送", "总价￥：0"), (Rows("UIGrid_smps", "zhuangtai")[0], Rows("UIGrid_smps", "zongjia")[0]));
		NoErrors();
	}

	[Fact]
	public void CM1_LoginFirstFieldChecksNoNetworkAndNoRequests()
	{
		StartServer();
		WritePerson(null, "", "河南省", "许昌市", "魏都区");
		Scene(Delivery, "UI Root_smps");
		Click("shequ/Button_smps");
		// Both entry points refuse while logged out, each with its own message, and neither page
		// opens.
		Assert.Equal("请先到个人中心登陆", Text("shequ/tishi"));
		Click("grzx/Button_smps");
		Assert.Equal("请先登陆或注册", Text("grzx/tishi"));
		Assert.False(Active("UI Root_smps") || Active("wdsmps"));

		var person = Get<Person_Msg>("panduandenglu");
		(person.shifoudenglu, person.username) = (true, "carol");
		Click("shequ/Button_smps");
		// A phone value of a single space is rejected with the empty-content message, even though
		// the content field is filled.
		Assert.Equal("内容不能为空", Submit("魏都区示例路9号", " ", "买菜"));
		// A phone number that starts with 2 instead of 1 fails the format check.
		Assert.Equal("电话格式错误", Submit("魏都区示例路9号", "23800000009", "买菜"));
		// After failed checks the submit collider is still enabled, so the form can be sent again.
		Assert.True(Get<BoxCollider>(Form + "sq_tjorder").enabled);
		Player.Offline = true;
		// An offline submit reports the network error and keeps the form open.
		Assert.Equal("网络错误，请检查网络", Submit("魏都区示例路9号", "13800000009", "买菜"));
		Assert.True(Active("UI Root_smps"));
		// grzx is taken before the tap because opening the list hides it.
		var grzx = Go("grzx");
		Click("grzx/Button_smps");
		Assert.Equal("网络错误", Text("wdsmps/tishi"));
		Player.Offline = false;
		// grzx is shown again by hand because the offline attempt left the list page open and the
		// personal centre hidden.
		grzx.SetActive(true); // back to the personal centre
		Click("grzx/Button_smps");
		Assert.Equal("暂无信息", Text("wdsmps/tishi"));
		// The failed offline submit stored nothing for carol, so the online list shows the empty
		// message.
		Assert.DoesNotContain(store.Table("smps"), r => (string)r["用户名"] == "carol");
		NoErrors();
	}

	/// <summary>
	/// The demo object uses uGUI Text and RawImage components; the dev/ buttons use UILabel.
	/// </summary>
	const string Dev = @"
demo DemoScripts DemoScripts.QQloginText=demo/qq DemoScripts.WBLoginText=demo/wb DemoScripts.WXLoginText=demo/wx DemoScripts.Location=demo/loc DemoScripts.image=demo/img
demo/qq Text
demo/wb Text
demo/wx Text
demo/loc Text
demo/img RawImage
dev/dingwei ceshi_dingwei BoxCollider ceshi_dingwei.aaasfsafa=dev/zuobiao ceshi_dingwei.cianshi=dev/dizhi
dev/zuobiao UILabel
dev/dizhi UILabel
dev/dwq csdwq BoxCollider csdwq.xinxi=dev/dwq/Label
dev/dwq/Label UILabel
dev/weizhi cs_weizhisssss BoxCollider cs_weizhisssss.jieguo=dev/weizhi/Label
dev/weizhi/Label UILabel
dev/guoqu guoqudizhi_zy BoxCollider
dev/gg ceshi_guanggao_list BoxCollider
dev/kuaidi ceshi_kuaidi BoxCollider
dev/web ceshi_tel_url BoxCollider ceshi_tel_url.aaa=1
dev/tel ceshi_tel_url BoxCollider
dev/lujing ceshi_dakailujing BoxCollider
dev/zhongwen cs_zhongwenlujing BoxCollider
dev/shijian ceshi_shijianxiaoshi BoxCollider ceshi_shijianxiaoshi.tishi=dev/shijian/Label
dev/shijian/Label UILabel
dev/zuoyou ceshi_zuoyuhua BoxCollider ceshi_zuoyuhua.aassfasfasf=dev/zuoyou/Label
dev/zuoyou/Label UILabel
";

	/// <summary>
	/// Latitude first, then longitude: the demo shows it as Longitude=113.85&amp;Latitude=34.03.
	/// </summary>
	const string Here = "34.03,113.85";

	/// <summary>What Debug.Log printed while the action ran (these screens show their results there).</summary>
	static string Logged(Action a)
	{
		// Console is process-wide, so anything written while the action runs is captured, not just
		// the action's own lines.
		var w = new StringWriter();
		var old = Console.Out;
		Console.SetOut(w);
		// The old writer is restored in finally, so a throwing action does not leave later tests
		// writing into this buffer.
		try { a(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	/// <summary>A uGUI button's listener calling the method.</summary>
	static void Call(string path, string method) { Go(path).SendMessage(method); Player.RunUntilIdle(); }

	[Fact]
	public void DV1_DemoScriptsSignInPayPushPhotoAndLocation()
	{
		// The location is set before the scene is built so the demo can read it at startup.
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", Here);
		Scene(Dev);
		Assert.Equal("Longitude=113.85&Latitude=34.03", Get<UnityEngine.UI.Text>("demo/loc").text);
		// The QQ text object is not active before any sign-in, yet its text can still be read
		// after the sign-in call.
		Assert.False(Active("demo/qq"));
		foreach (var (m, label, service) in new[] { ("QQLogin", "qq", "qq"), ("WBLogin", "wb", "wb"), ("WXLogin", "wx", "wx") })
		{
			Call("demo", m);
			Assert.Equal("LoginSuccess:ret=0&nickname=stand-in&openid=" + service + "-stand-in-openid", Get<UnityEngine.UI.Text>("demo/" + label).text);
		}
		// Each of the three sign-ins also raises one alert that starts with LoginSuccess.
		Assert.Equal(3, Player.Alerts.Count(a => a.StartsWith("LoginSuccess: ")));
		Call("demo", "WXPay");
		Assert.StartsWith("wxPay(", AndroidActivity.LastPayment);
		Call("demo", "AliPay");
		Assert.StartsWith("aliPay(", AndroidActivity.LastPayment);
		// Both payment calls are recorded on the activity, but neither raises a PaySuccess alert.
		Assert.DoesNotContain(Player.Alerts, a => a.StartsWith("PaySuccess"));
		Call("demo", "RegistNotifycation");
		Assert.Contains("RID: stand-in-push-id", Player.Alerts);
		Call("demo", "TakePhoto");
		Assert.NotNull(Get<UnityEngine.UI.RawImage>("demo/img").texture);

		// With the location cleared, a second demo built directly with Load and no Base shows the
		// failure text instead of coordinates.
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);
		Load("demo2 DemoScripts DemoScripts.QQloginText=demo2/t DemoScripts.WBLoginText=demo2/t DemoScripts.WXLoginText=demo2/t DemoScripts.Location=demo2/loc\ndemo2/t Text\ndemo2/loc Text");
		Player.RunUntilIdle();
		Assert.Equal("location get failed", Get<UnityEngine.UI.Text>("demo2/loc").text);
		NoErrors();
	}

	[Fact]
	public void DV1_CeshiDingweiShowsPositionAndGeocoderReply()
	{
		StartServer();
		Scene(Dev);
		Click("dev/dingwei");
		// Without a location the click stores only the GPS-off message.
		Assert.Equal("isEnabledByUser value is:False Please turn on the GPS", Get<ceshi_dingwei>("dev/dingwei").gps_info);
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", Here);
		Click("dev/dingwei");
		// The offsets are +0.004176 on latitude and +0.01256 on longitude: 34.03 becomes 34.034176
		// and 113.85 becomes 113.86256.
		Assert.Equal("34.034176,113.86256", Text("dev/zuobiao")); // the lookup coroutine adds its offsets first
		Assert.Contains("\"district\":\"魏都区\"", Text("dev/dizhi"));
		NoErrors();
	}

	[Fact]
	public void DV1_CsDWQShowsTheGeocoderReplyForTheDevicePosition()
	{
		StartServer();
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", "38.05,114.54");
		Scene(Dev);
		Click("dev/dwq");
		// The label starts with "11" directly followed by the XML reply, and the reply for this
		// position names 长安区.
		Assert.StartsWith("11<?xml", Text("dev/dwq/Label"));
		Assert.Contains("<district>长安区</district>", Text("dev/dwq/Label"));
		NoErrors();
	}

	[Fact]
	public void DV1_CsWeizhiShowsTheGeocoderReply()
	{
		StartServer();
		Scene(Dev);
		Click("dev/weizhi");
		// With no location the label stays empty.
		Assert.Equal("", Text("dev/weizhi/Label"));
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", Here);
		Click("dev/weizhi");
		Assert.Contains("<province>河南省</province><city>许昌市</city><district>魏都区</district>", Text("dev/weizhi/Label"));
		NoErrors();
	}

	[Fact]
	public void DV1_GuoqudizhiLogsTheRegionOfThePosition()
	{
		StartServer();
		Scene(Dev);
		Click("dev/guoqu");
		Assert.Equal("isEnabledByUser value is:False Please turn on the GPS", Get<guoqudizhi_zy>("dev/guoqu").gps_info);
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", Here);
		// Only the click is wrapped, so the captured log holds just the region lines that this
		// click wrote.
		var log = Logged(() => Click("dev/guoqu"));
		Assert.StartsWith("N:34.03 E:113.85 Time:", Get<guoqudizhi_zy>("dev/guoqu").gps_info);
		Assert.Contains("province :河南省", log);
		Assert.Contains("district :魏都区", log);
		NoErrors();
	}

	[Fact]
	public void DV1_CeshiKuaidiLogsTheServerReply()
	{
		StartServer();
		Scene(Dev);
		// Lists the first ten entries for demo_user through the server. YD4 is present before the
		// tap and absent after it, so the tap changes that entry on the server.
		string Listed() => Post("Type", "expresslist", "Key", "k", "Uid", "demo_user", "Static", "0", "Field", "时间", "OrderType", "Desc", "Page", "1", "PageSize", "10");
		Assert.Contains("YD4", Listed());
		Click("dev/kuaidi");
		Assert.DoesNotContain("YD4", Listed());
		NoErrors();
	}

	[Fact]
	public void DV1_OpenUrlScreensAreRecorded()
	{
		Scene(Dev);
		Click("dev/web");
		Click("dev/tel");
		Click("dev/lujing");
		// Three URLs are recorded in click order. The last one is built from the harness data
		// path.
		Assert.Equal(new[] { "http://www.baidu.com", "tel:13800000001", "file://" + data }, Player.OpenedUrls);
		NoErrors();
	}

	[Fact]
	public void DV1_ChineseTextLogTimeWindowAndSwipe()
	{
		Scene(Dev);
		Assert.Contains("王123", Logged(() => Click("dev/zhongwen")));
		// The window includes 9 o'clock but not 8 or 22, each checked after setting the harness
		// clock to that hour.
		foreach (var (hour, shown) in new[] { (8, "不在时间段"), (9, "在时间断"), (22, "不在时间段") })
		{
			Clock(hour);
			Click("dev/shijian");
			Assert.Equal(shown, Text("dev/shijian/Label"));
		}

		Assert.Contains("aaaaaaaaa", Logged(() => Click("dev/zuoyou")));
		// A 2-pixel drag leaves the label empty. Drags of 0.31 of the screen width to the right
		// and to the left give "you" and "zuo", and isPress is false once the drag ends.
		Player.Drag(Go("dev/zuoyou"), 2);
		Assert.Equal("", Text("dev/zuoyou/Label"));
		Player.Drag(Go("dev/zuoyou"), Screen.width * 0.31f);
		Assert.Equal("you", Text("dev/zuoyou/Label"));
		Player.Drag(Go("dev/zuoyou"), -Screen.width * 0.31f);
		Assert.Equal(("zuo", false), (Text("dev/zuoyou/Label"), Get<ceshi_zuoyuhua>("dev/zuoyou").isPress));
		NoErrors();
	}

	[Fact]
	public void DV1_CeshiGuanggaoListLogsFourAdsOfTheRegion()
	{
		StartServer();
		Scene(Dev);
		var log = Logged(() => Click("dev/gg"));
		// The log shows the reply status and two ads of this region, and it does not list 招聘专区.
		Assert.Contains("\"result\":\"200\"", log);
		Assert.Contains("夏季外卖节", log);
		Assert.Contains("快递代发", log);
		Assert.DoesNotContain("招聘专区", log);
		NoErrors();
	}
}
