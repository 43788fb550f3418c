/*
 * End-to-end tests of the takeout screens: the shop list with categories, recommendations and
 * help-me-choose, a shop's menu and dish reviews, the basket, and the pay page with its login
 * detour. They also cover my orders with deleting and rating, favourites and the default dish
 * list. Each test starts from the constructor's clock and server and may enlarge the server tables
 * through Copies or store.Table. It then loads Start plus one or more page descriptions through
 * Begin and drives the scene by clicks and input values. Assertions read label texts, sprite
 * colours, which objects are active and the rows left in the store tables, and each test ends with
 * NoErrors.
 */
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class TakeoutTests : JobTest
{
	/// <summary>
	/// The start-up objects every takeout scene needs: the login state on panduandenglu and the
	/// stored region, which decides which shops appear. A 长安区 region yields 暂无信息 in the no-shop
	/// tests.
	/// </summary>
	const string Start = @"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
";

	// The shop list page: category picker, "help me choose", recommended tiles.
	const string Shops = @"
wm/Button_xuanze BoxCollider wm_dianjisuanze wm_dianjisuanze.xuanze=wm/xuanze wm_dianjisuanze.laaaaaa=wm/shang_xia_Sprite
wm/Button_xuanze/Label UILabel
wm/shang_xia_Sprite UISprite
!wm/xuanze
wm/xuanze/quxiao BoxCollider waimai_xuzequxiao waimai_xuzequxiao.xuanze=wm/xuanze
wm/xuanze/wm_sjfl_UIGrid UIGrid
wm/xuanze/wm_sjfl_UIGrid/quanbu UILabel UILabel.text=全部
wm/xuanze/wm_sjfl_UIGrid/quanbu/fl1 BoxCollider wm_feilei_jz wm_feilei_jz.xuanze=wm/xuanze wm_feilei_jz.zijide_color=wm/Button_xuanze/Label wm_feilei_jz.qita_color=wm/wobangni
wm/xuanze/wm_sjfl_UIGrid/mianshi UILabel UILabel.text=面食
wm/xuanze/wm_sjfl_UIGrid/mianshi/fl2 BoxCollider wm_feilei_jz wm_feilei_jz.xuanze=wm/xuanze wm_feilei_jz.zijide_color=wm/Button_xuanze/Label wm_feilei_jz.qita_color=wm/wobangni wm_feilei_jz.keyword=面食
wm/wobangni UILabel BoxCollider wobangnixuan wobangnixuan.grid=wm/list/wm_sj_UIGrid wobangnixuan.xilaliebiao=wm/list wobangnixuan.tishi=wm/tishi wobangnixuan.zijide_color=wm/wobangni wobangnixuan.qita_cplor=wm/Button_xuanze/Label wobangnixuan.shuaxin_tishi=wm/shuaxin wobangnixuan.fl_sp=wm/shang_xia_Sprite wobangnixuan.fl1=wm/xuanze/wm_sjfl_UIGrid/quanbu/fl1,wm/xuanze/wm_sjfl_UIGrid/mianshi/fl2 wobangnixuan.fllb=wm/xuanze
wm/list UIPanel
wm/list/wm_sj_UIGrid UIGrid
wm/tishi UILabel
!wm/shuaxin
wm/dpfl_jiazai waimai_dianpu waimai_dianpu.grid=wm/list/wm_sj_UIGrid waimai_dianpu.xuanze_lssss=wm/xuanze waimai_dianpu.xilaliebiao=wm/list waimai_dianpu.tishi=wm/tishi waimai_dianpu.shuaxin=wm/shuaxin waimai_dianpu.quanbu=wm/Button_xuanze/Label waimai_dianpu.sxl=wm/shang_xia_Sprite waimai_dianpu.wobangni=wm/wobangni
wm/wm_sj_jzgd wm_dp_jzgd wm_dp_jzgd.grid=wm/list/wm_sj_UIGrid wm_dp_jzgd.zb=wm/dpfl_jiazai
wm/tuijian waimai_tuijianjiazai waimai_tuijianjiazai.tuijian1=wm/t1 waimai_tuijianjiazai.tuijian2=wm/t2 waimai_tuijianjiazai.tuijian3=wm/t3 waimai_tuijianjiazai.a1=wm/t1/name waimai_tuijianjiazai.a2=wm/t2/name waimai_tuijianjiazai.a3=wm/t3/name
wm/t1 BoxCollider dakai_tuijianshangjia dakai_tuijianshangjia.sp_list=""UI Root_wm_splb"" dakai_tuijianshangjia.chengognyemian=wm
wm/t1/name UILabel
wm/t1/tu UITexture
wm/t2 BoxCollider dakai_tuijianshangjia dakai_tuijianshangjia.sp_list=""UI Root_wm_splb"" dakai_tuijianshangjia.chengognyemian=wm
wm/t2/name UILabel
wm/t2/tu UITexture
wm/t3 BoxCollider dakai_tuijianshangjia dakai_tuijianshangjia.sp_list=""UI Root_wm_splb"" dakai_tuijianshangjia.chengognyemian=wm
wm/t3/name UILabel
wm/t3/tu UITexture
wm_sj_caidan wm_dp_caidanxianshi wm_dp_caidanxianshi.wm_dianpu=wm wm_dp_caidanxianshi.wm_dp_caidan=""UI Root_wm_splb""
";

	// A shop's menu with its basket bar, the dish reviews, the basket and the pay page with the login detour.
	const string Menu = @"
!""UI Root_wm_splb""
""UI Root_wm_splb/Button_dianpu_sp"" BoxCollider wm_dp_sp wm_dp_sp.grid=""UI Root_wm_splb/list/wm_sjsp_UIGrid"" wm_dp_sp.tishi=""UI Root_wm_splb/tishi"" wm_dp_sp.scrow_view=""UI Root_wm_splb/list"" wm_dp_sp.scrowpanel_view=""UI Root_wm_splb/list"" wm_dp_sp.shuaxin=""UI Root_wm_splb/shuaxin"" wm_dp_sp.asdfg=""UI Root_wm_splb/dpsp_jzgd"" wm_dp_sp.quantianyingye= wm_dp_sp.shifo_peisong= wm_dp_sp.peisong_price= wm_dp_sp.shangjia_ID=
""UI Root_wm_splb/dpsp_jzgd"" dpsp_jzgd dpsp_jzgd.dp_uname=""UI Root_wm_splb/Button_dianpu_sp"" dpsp_jzgd.grid=""UI Root_wm_splb/list/wm_sjsp_UIGrid""
""UI Root_wm_splb/list"" UIPanel
""UI Root_wm_splb/list/wm_sjsp_UIGrid"" UIGrid
""UI Root_wm_splb/tishi"" UILabel
!""UI Root_wm_splb/shuaxin""
""UI Root_wm_splb/Button_shoucang"" BoxCollider wm_shoucang wm_shoucang.scaixin=""UI Root_wm_splb/Button_shoucang/xin"" wm_shoucang.shop_id=""UI Root_wm_splb/Button_dianpu_sp"" wm_shoucang.ziji=""UI Root_wm_splb/Button_shoucang"" wm_shoucang.sc_tishi=""UI Root_wm_splb/sc_tishi"" wm_shoucang.scts_content=""UI Root_wm_splb/sc_tishi/Label""
""UI Root_wm_splb/Button_shoucang/xin"" UISprite
!""UI Root_wm_splb/sc_tishi""
""UI Root_wm_splb/sc_tishi/Label"" UILabel
""UI Root_wm_splb/ershisi_panduan"" ershisi_xiaoshi_panduan ershisi_xiaoshi_panduan.tishixinxi=""UI Root_wm_splb/bujieshou/Label"" ershisi_xiaoshi_panduan.bujieshoudingdan=""UI Root_wm_splb/bujieshou"" ershisi_xiaoshi_panduan.yingye_button=""UI Root_wm_splb/yingye"" ershisi_xiaoshi_panduan.dadianhua_button=""UI Root_wm_splb/call""
""UI Root_wm_splb/yingye""
""UI Root_wm_splb/bujieshou/Label"" UILabel
""UI Root_wm_splb/call"" BoxCollider waimai_call_tel
""UI Root_wm_splb/order_bc/fen_s"" UILabel
""UI Root_wm_splb/order_bc/Label_f_￥"" UILabel
""UI Root_wm_splb/order_bc/zongjia"" UILabel msl_panduanqisong msl_panduanqisong.orderxianshi=""UI Root_wm_splb/order_bc/qisong""
""UI Root_wm_splb/order_bc/qisong"" UILabel
""UI Root_wm_splb/order_bc/order_car"" BoxCollider wm_order_car wm_order_car.splb=""UI Root_wm_splb/list/wm_sjsp_UIGrid"" wm_order_car.sp_liebiao=""UI Root_wm_splb"" wm_order_car.meishi_lan=meishilan wm_order_car.sp_totlecount=""UI Root_wm_splb/order_bc/fen_s"" wm_order_car.sp_totlePrice=""UI Root_wm_splb/order_bc/zongjia""
""UI Root_wm_splb/order_bc/gouwuche"" BoxCollider gouwucar_dianji gouwucar_dianji.tijiaogouwuche=""UI Root_wm_splb/order_bc/order_car""
""UI Root_wm_splb/dianjisp_pj"" sp_pingjia sp_pingjia.sp_list=""UI Root_wm_splb"" sp_pingjia.pj_list=""UI Root_wm_sppj""
!""UI Root_wm_sppj""
""UI Root_wm_sppj/Window Panel/Scroll View"" UIPanel
""UI Root_wm_sppj/Window Panel/Scroll View/wm_sppj_UIGrid"" UIGrid
""UI Root_wm_sppj/Window Panel/Scroll View/wm_sppj_tujianjie/wm_sp_pj/jianjie"" UILabel
""UI Root_wm_sppj/Window Panel/Scroll View/wm_sppj_tujianjie/wm_sp_pj/price"" UILabel
""UI Root_wm_sppj/Window Panel/Scroll View/wm_sppj_tujianjie/wm_sp_pj/zongpingjia"" UILabel
""UI Root_wm_sppj/tirle"" UILabel
""UI Root_wm_sppj/zhutu"" UITexture
!""UI Root_wm_sppj/wupingjia""
""UI Root_wm_sppj/sp_pj_jz"" sp_pj_jz sp_pj_jz.zhutu=""UI Root_wm_sppj/zhutu"" sp_pj_jz.grid=""UI Root_wm_sppj/Window Panel/Scroll View/wm_sppj_UIGrid"" sp_pj_jz.ScrowView=""UI Root_wm_sppj/Window Panel/Scroll View"" sp_pj_jz.scrowview=""UI Root_wm_sppj/Window Panel/Scroll View"" sp_pj_jz.wupingjia=""UI Root_wm_sppj/wupingjia""
!meishilan
meishilan/msl_jiazai msl_jiazai msl_jiazai.grid=meishilan/list/wm_msl_UIGrid msl_jiazai.dingdan_zongneirong=meishilan/zongneirong msl_jiazai.mesl=meishilan/list msl_jiazai.shifoudaoqisong=meishilan/ordecar_topay/Label msl_jiazai.scrow=meishilan/list
meishilan/list UIPanel
meishilan/list/wm_msl_UIGrid UIGrid
meishilan/zongneirong UILabel
meishilan/ordecar_topay BoxCollider UIButton msl_topay msl_topay.meishlan=meishilan msl_topay.to_pay=pay msl_topay.wm_sp_list=""UI Root_wm_splb"" msl_topay.shifouzhifu=meishilan/ordecar_topay/Label
meishilan/ordecar_topay/Label UILabel
meishilan/zongjia_jisuan meishilan_gaibianxianshi meishilan_gaibianxianshi.xianshi_dingdan=meishilan/zongneirong meishilan_gaibianxianshi.shifoudaoqisong=meishilan/ordecar_topay/Label meishilan_gaibianxianshi.jianquxianshi=meishilan/shanchu
!meishilan/shanchu
meishilan/shanchu/msl_jianyi_shanchu BoxCollider msl_shanchu msl_shanchu.grid=meishilan/list/wm_msl_UIGrid msl_shanchu.tishi_sure_not=meishilan/shanchu msl_shanchu.xianshi_xianshiliebiao=meishilan/list
meishilan/Button_return BoxCollider wm_meishilanfanhui wm_meishilanfanhui.meishilan=meishilan wm_meishilanfanhui.sp_liebiao=""UI Root_wm_splb""
meishilan/msl_return_caozuo meishilan_caozuo_fanhui meishilan_caozuo_fanhui.lieibao=""UI Root_wm_splb/list/wm_sjsp_UIGrid""
!pay
pay/ordercar_pay BoxCollider wm_order_input wm_order_input.dingdan_xinxi=pay/xinxi wm_order_input.daodenglu=pay/denglu wm_order_input.queren=pay/queren/tijiao wm_order_input.tishi=pay/tishi wm_order_input.chenggongye=chenggong wm_order_input.zheliye=pay
pay/xinxi UILabel
pay/denglu BoxCollider daodenglu daodenglu.Login=""UI Root_Login"" daodenglu.tijiaodingdan=pay
pay/tishi UILabel
pay/dizhi UIInput
pay/tel UIInput
pay/zfb BoxCollider xuanze_alipayzf xuanze_alipayzf.aaa=pay/ordercar_pay xuanze_alipayzf.cdgk=pay/hdfk/Sprite xuanze_alipayzf.wxzf=pay/wx/Sprite
pay/zfb/Sprite UISprite
pay/wx BoxCollider xuanze_wxzf xuanze_wxzf.aaa=pay/ordercar_pay xuanze_wxzf.cdfk=pay/hdfk/Sprite xuanze_wxzf.zfb=pay/zfb/Sprite
pay/wx/Sprite UISprite
pay/hdfk BoxCollider xuanze_candaofu xuanze_candaofu.aaa=pay/ordercar_pay xuanze_candaofu.weixin=pay/wx/Sprite xuanze_candaofu.zfb=pay/zfb/Sprite
pay/hdfk/Sprite UISprite
!pay/queren
pay/queren/Label UILabel
pay/queren/tijiao BoxCollider tijiao_dingdan tijiao_dingdan.tishineirong=pay/queren/Label tijiao_dingdan.tishi=pay/queren tijiao_dingdan.tel=pay/tel tijiao_dingdan.dizhi=pay/dizhi
!chenggong
!""UI Root_Login""
""UI Root_Login/user"" UIInput
""UI Root_Login/pwd"" UIInput
""UI Root_Login/Button_Login"" BoxCollider denglu denglu.yonghuming=""UI Root_Login/user"" denglu.mima=""UI Root_Login/pwd"" denglu.tishi=""UI Root_Login/tishi"" denglu.tishimeirong=""UI Root_Login/tishi/Label"" denglu.denglujiemian=""UI Root_Login"" denglu.waimai_tijiao=pay
!""UI Root_Login/tishi""
""UI Root_Login/tishi/Label"" UILabel
";

	// My takeout orders (personal centre), an order's lines with delete, and the rating page.
	const string Orders = @"
grzx/Button_wmyg BoxCollider grzx_waimaiyg grzx_waimaiyg.grzx=grzx grzx_waimaiyg.wmyg_list=wmyg grzx_waimaiyg.sfdl=panduandenglu grzx_waimaiyg.dltishi=grzx/tishi
!grzx/tishi UILabel
!wmyg
wmyg/dingdan/peisongzhong BoxCollider UILabel wmjz_psz wmjz_psz.jzgd=wmyg/dingdan/user_yg_jzgd wmjz_psz.ygjz=wmyg/dingdan/jz_yigou_wm wmjz_psz.clz=wmyg/dingdan/peisongzhong wmjz_psz.ysd=wmyg/dingdan/yisongda
wmyg/dingdan/yisongda BoxCollider UILabel wmjz_ywc wmjz_ywc.jzgd=wmyg/dingdan/user_yg_jzgd wmjz_ywc.ygjz=wmyg/dingdan/jz_yigou_wm wmjz_ywc.clz=wmyg/dingdan/peisongzhong wmjz_ywc.ysd=wmyg/dingdan/yisongda
wmyg/dingdan/jz_yigou_wm wm_yigou_jz wm_yigou_jz.xilaliebiao=wmyg/dingdan/list wm_yigou_jz.grid=wmyg/dingdan/list/UIGrid_useryigou wm_yigou_jz.tishi_meiyou=wmyg/dingdan/tishi wm_yigou_jz.zajz=wmyg/dingdan/zajz
wmyg/dingdan/user_yg_jzgd wm_yg_jzgd wm_yg_jzgd.grid=wmyg/dingdan/list/UIGrid_useryigou
wmyg/dingdan/list UIPanel
wmyg/dingdan/list/UIGrid_useryigou UIGrid
wmyg/dingdan/tishi UILabel
!wmyg/dingdan/zajz
wmyg/dingdan/to_xiangqing wmygdd_xiangqing wmygdd_xiangqing.dingdan=wmyg/dingdan wmygdd_xiangqing.ddxq=wmyg/xiangqing wmygdd_xiangqing.aa=wmyg/dingdan/jz_yigou_wm
wmyg/Button_return BoxCollider wmyg_return wmyg_return.grzx=grzx wmyg_return.wmyg_list=wmyg
!wmyg/xiangqing
wmyg/xiangqing/jz_wmdmx wmjzddmx wmjzddmx.xilaliebiao=wmyg/xiangqing/list wmjzddmx.grid=wmyg/xiangqing/list/UIGrid_wmddmx wmjzddmx.zzjz=wmyg/xiangqing/zzjz
wmyg/xiangqing/list UIPanel
wmyg/xiangqing/list/UIGrid_wmddmx UIGrid
!wmyg/xiangqing/zzjz
wmyg/xiangqing/opendelete daikai_shanchu daikai_shanchu.shanchutishi=wmyg/xiangqing/shanchu
!wmyg/xiangqing/shanchu
wmyg/xiangqing/shanchu/queding BoxCollider quding_shanchu quding_shanchu.grid=wmyg/xiangqing/list/UIGrid_wmddmx quding_shanchu.ziji=wmyg/xiangqing/shanchu quding_shanchu.xianshi=wmyg/xiangqing/list
wmyg/xiangqing/to_pingjia yg_tiaozhuan yg_tiaozhuan.yg_list=wmyg/xiangqing yg_tiaozhuan.pingjia=pingjia
!pingjia
pingjia/Button_stijiao BoxCollider tijiaopingjia tijiaopingjia.ziji_tijiao=pingjia/Button_stijiao tijiaopingjia.tishi_xiaoxi=pingjia/tishi tijiaopingjia.a5s=pingjia/x1,pingjia/x2,pingjia/x3,pingjia/x4,pingjia/x5 tijiaopingjia.tijiao_pingjiaye=pingjia tijiaopingjia.yigou_list=wmyg/xiangqing tijiaopingjia.shuru=pingjia/shuru
!pingjia/tishi UILabel
pingjia/shuru UIInput
pingjia/fenshu UILabel
pingjia/x1 BoxCollider UILabel dafen dafen.a1=pingjia/x1 dafen.a2=pingjia/x2 dafen.a3=pingjia/x3 dafen.a4=pingjia/x4 dafen.a5=pingjia/x5 dafen.fenshushuoming=pingjia/fenshu dafen.fenshu=one dafen.tijiao=pingjia/Button_stijiao
pingjia/x2 BoxCollider UILabel dafen dafen.a1=pingjia/x1 dafen.a2=pingjia/x2 dafen.a3=pingjia/x3 dafen.a4=pingjia/x4 dafen.a5=pingjia/x5 dafen.fenshushuoming=pingjia/fenshu dafen.fenshu=two dafen.tijiao=pingjia/Button_stijiao
pingjia/x3 BoxCollider UILabel dafen dafen.a1=pingjia/x1 dafen.a2=pingjia/x2 dafen.a3=pingjia/x3 dafen.a4=pingjia/x4 dafen.a5=pingjia/x5 dafen.fenshushuoming=pingjia/fenshu dafen.fenshu=three dafen.tijiao=pingjia/Button_stijiao
pingjia/x4 BoxCollider UILabel dafen dafen.a1=pingjia/x1 dafen.a2=pingjia/x2 dafen.a3=pingjia/x3 dafen.a4=pingjia/x4 dafen.a5=pingjia/x5 dafen.fenshushuoming=pingjia/fenshu dafen.fenshu=fore dafen.tijiao=pingjia/Button_stijiao
pingjia/x5 BoxCollider UILabel dafen dafen.a1=pingjia/x1 dafen.a2=pingjia/x2 dafen.a3=pingjia/x3 dafen.a4=pingjia/x4 dafen.a5=pingjia/x5 dafen.fenshushuoming=pingjia/fenshu dafen.fenshu=five dafen.tijiao=pingjia/Button_stijiao
";

	// The favourites page (takeout tab) opened from home.
	const string Favourites = @"
zhuye/Button_sc BoxCollider dakai_shoucang dakai_shoucang.zhuye=zhuye dakai_shoucang.sc_ye=scye
!scye
scye/sc_waimai BoxCollider djjz_wmsc djjz_wmsc.wm_l=scye/sc_waimai/Label djjz_wmsc.sc_l=scye/sc_shangcheng/Label djjz_wmsc.wm_list=scye/wmlist djjz_wmsc.shangcheng_list=scye/sclist
scye/sc_waimai/Label UILabel
scye/sc_shangcheng/Label UILabel
scye/sclist
!scye/wmlist
scye/wmlist/jzsc_wm sc_wmsj sc_wmsj.grid=scye/wmlist/panel/UIGrid_scwm sc_wmsj.scrow=scye/wmlist/panel sc_wmsj.tishi=scye/wmlist/tishi sc_wmsj.chushihua=scye/wmlist/wmsc_jzgd sc_wmsj.zhengzaijiazai=scye/wmlist/jiazai
scye/wmlist/wmsc_jzgd wmsc_jzgd wmsc_jzgd.grid=scye/wmlist/panel/UIGrid_scwm
scye/wmlist/panel UIPanel
scye/wmlist/panel/UIGrid_scwm UIGrid
scye/wmlist/tishi UILabel
!scye/wmlist/jiazai
scye/wmsc_goodlist wmsc_goodslist wmsc_goodslist.shoucangye=scye wmsc_goodslist.wm_dp_caidan=""UI Root_wm_splb""
";

	/// <summary>
	/// Each test starts with Clock(12) and the server running. TO3_NightNoReviewsNoNetwork switches
	/// to Clock(2) for its night-time messages, so 12 is the daytime setting under which
	/// TO3_MenuLoadMoreReviews sees the menu open for orders.
	/// </summary>
	public TakeoutTests()
	{
		Clock(12);
		StartServer();
	}

	/// <summary>Copies of a row of a table with its key "id" renumbered from first, the others as set.</summary>
	void Copies(string table, string from, string id, int first, int n, Func<int, (string, string)[]> set)
	{
		// Finds the template row whose id column equals from and deep-clones it n times. The
		// clones get ids first to first+n-1, and set(i) is applied to each. With first 3101 and n
		// 14, the new merchants get ids 3101 to 3114. First throws if no row matches.
		var row = store.Table(table).First(r => (string)r[id] == from);
		for (int i = 0; i < n; i++)
		{
			var copy = row.DeepClone().AsObject();
			copy[id] = (first + i).ToString();
			// set(i) returns column/value pairs. An empty array, as TO9 passes, leaves the clone
			// identical to the template apart from its id.
			foreach (var (k, v) in set(i)) copy[k] = v;
			store.Table(table).Add(copy);
		}
	}

	void Begin(string scene, string user = null)
	{
		// A user name writes a stored, logged-in person with a 许昌/魏都区 region before loading. With
		// null nothing is written, so the scene runs on whatever person.xml already holds.
		if (user != null) WritePerson(user, "x", "河南省", "许昌市", "魏都区");
		Load(Start + scene);
		Player.RunUntilIdle();
	}

	/// <summary>From the shop list ("全部"), taps the shop row that shows name.</summary>
	void OpenShop(string name)
	{
		// Choosing fl1 reloads the list for the all category (全部), so every shop of the region is
		// a candidate.
		Click("wm/Button_xuanze");
		Click("fl1");
		var row = Go("wm_sj_UIGrid").transform;
		// Matches each row's dianming label and clicks the matching row by its object name. A shop
		// beyond the first page is not found, and the test fails with the message below.
		for (int i = 0; i < row.childCount; i++)
			if (Text(row.GetChild(i).name + "/dianming") == name) { Click(row.GetChild(i).name); return; }
		throw new Xunit.Sdk.XunitException("no shop " + name);
	}

	/// <summary>
	/// Returns the label texts of a grid's children in child order. Children that lack the label,
	/// such as a load-more row, are skipped, so the result holds only real rows.
	/// </summary>
	static string[] Column(string grid, string label)
	{
		var t = Go(grid).transform;
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).Where(n => GameObject.Find(n + "/" + label) != null)
			.Select(n => Text(n + "/" + label)).ToArray();
	}

	[Fact]
	public void TO1_ShopsByCategoryAndLoadMore()
	{
		// Adds 14 merchants, 分店1 to 分店14, with total sales 1 to 14. With the three seeded shops,
		// the 全部 list has 17 entries, of which 15 fit on the first page.
		Copies("merchants", "3001", "商家ID", 3101, 14, i => new[] { ("店名", "分店" + (i + 1)), ("总售", (i + 1).ToString()) });
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", "34.03,113.83");
		Begin(Shops + Menu);

		// Opening the picker flips the arrow sprite to shang, and cancelling flips it back to xia.
		Click("wm/Button_xuanze");
		Assert.True(Go("wm/xuanze").activeSelf);
		Assert.Equal("shang", Get<UISprite>("wm/shang_xia_Sprite").spriteName);
		Click("quxiao");
		Assert.Null(GameObject.Find("wm/xuanze"));
		Assert.Equal("xia", Get<UISprite>("wm/shang_xia_Sprite").spriteName);

		Click("wm/Button_xuanze");
		Click("fl2");
		Assert.Equal("面食", Text("wm/Button_xuanze/Label"));
		Assert.Equal(new[] { "许昌烩面馆" }, Column("wm_sj_UIGrid", "dianming"));
		// Row texts for 许昌烩面馆, a shop without delivery: sales, delivery fee and time joined by
		// slashes, the delivery note, the distance text and no Sprite_s badge.
		Assert.Equal("总售512份/配送费￥5元/60分钟送达", Text("item1/tiaojian"));
		Assert.Equal("商家不支持配送，配送费5", Text("item1/hd"));
		Assert.Equal("2公里以内", Text("item1/diqu"));
		Assert.Null(GameObject.Find("item1/Sprite_s"));
		Assert.NotNull(Get<UITexture>("item1/UItex").mainTexture);

		Click("wm/Button_xuanze");
		Click("fl1");
		var names = Column("wm_sj_UIGrid", "dianming");
		// The copies are expected in order of falling sales. 分店14 comes right after the seeded
		// shops, and 分店2 and 分店1, the two lowest, are left for the second page.
		Assert.Equal(15, names.Length);
		Assert.Equal(new[] { "许昌烩面馆", "老王家常菜", "片皮烤鸭", "分店14" }, names.Take(4));
		Assert.Equal("总售356份/20元起送/30分钟送达", Text("item2/tiaojian"));
		Assert.Equal(("商家免费配送", "300米以内"), (Text("item2/hd"), Text("item2/diqu")));
		// sj_jzgd is the load-more row. The next page is appended as item16 and item17, and the
		// row disappears once nothing is left.
		Click("sj_jzgd");
		Assert.Equal(new[] { "分店2", "分店1" }, new[] { Text("item16/dianming"), Text("item17/dianming") });
		Assert.Null(GameObject.Find("sj_jzgd"));

		Click("item2");
		Assert.Null(GameObject.Find("wm"));
		// Tapping a row hides the list and hands the shop's user name to the menu's wm_dp_sp, so
		// wm_laowang must be the stored user of 老王家常菜.
		Assert.Equal("wm_laowang", Get<wm_dp_sp>("Button_dianpu_sp").sj_name);
		NoErrors();
	}

	[Fact]
	public void TO1_NoShopsOrNoNetwork()
	{
		// The 长安区 region has no shops, so the all category shows 暂无信息. Offline, the next category
		// choice shows the network message and leaves the grid empty.
		WritePerson(null, "", "河北省", "石家庄市", "长安区");
		Load(Start + Shops + Menu);
		Player.RunUntilIdle();
		Click("wm/Button_xuanze");
		Click("fl1");
		Assert.Equal("暂无信息", Text("wm/tishi"));
		Player.Offline = true;
		Click("wm/Button_xuanze");
		Click("fl2");
		Assert.Equal("网络不给力", Text("wm/tishi"));
		Assert.Equal(0, Go("wm_sj_UIGrid").transform.childCount);
		NoErrors();
	}

	[Fact]
	public void TO2_RecommendedShopsAndHelpMeChoose()
	{
		// Two extra shops owned by wm_fendian make five candidates. The three tiles must show
		// three distinct names from these five, whichever ones are picked.
		Copies("merchants", "3001", "商家ID", 3101, 2, i => new[] { ("店名", "分店" + (i + 1)), ("用户名", "wm_fendian") });
		Begin(Shops + Menu);
		var shops = new[] { "片皮烤鸭", "老王家常菜", "许昌烩面馆", "分店1", "分店2" };
		var tiles = new[] { Text("t1/name"), Text("t2/name"), Text("t3/name") };
		Assert.Equal(3, tiles.Intersect(shops).Count());
		Assert.NotNull(Get<UITexture>("t1/tu").mainTexture);

		Click("wm/wobangni");
		Assert.Equal(3, Column("wm_sj_UIGrid", "dianming").Intersect(shops).Count());
		// Help-me-choose fills the same grid with three of the shops and puts the county in the
		// diqu column. Only the first row lacks the Sprite_s badge.
		Assert.Equal(new[] { "魏都区", "魏都区", "魏都区" }, Column("wm_sj_UIGrid", "diqu"));
		Assert.Null(GameObject.Find("item1/Sprite_s"));
		Assert.NotNull(GameObject.Find("item2/Sprite_s"));

		var name = Text("t2/name");
		Click("wm/t2");
		Assert.Null(GameObject.Find("wm"));
		var user = (string)store.Table("merchants").First(r => (string)r["店名"] == name)["用户名"];
		Assert.Equal(user, Get<wm_dp_sp>("Button_dianpu_sp").sj_name);
		// The tile opens the menu for the merchant's user, and the menu holds one row for each
		// dish of that user in the store.
		Assert.Equal(store.Table("dishes").Count(d => (string)d["用户名"] == user), Go("wm_sjsp_UIGrid").transform.childCount);
		NoErrors();
	}

	[Fact]
	public void TO2_NoShopsOrNoNetwork()
	{
		WritePerson(null, "", "河北省", "石家庄市", "长安区");
		Begin(Shops + Menu);
		// With no shops in the region, the first tile's name stays empty.
		Assert.Equal("", Text("t1/name"));
		Click("wm/wobangni");
		Assert.Equal("暂无信息", Text("wm/tishi"));
		Player.Offline = true;
		Click("wm/wobangni");
		Assert.Equal("网络不给力", Text("wm/tishi"));
		NoErrors();
	}

	[Fact]
	public void TO3_MenuLoadMoreReviews()
	{
		// Twenty copies of dish 4001, named 小炒1 to 小炒20, with rising publish times. The menu lists
		// the newest first, so 小炒20 follows the three seeded dishes, and the first page of 20 rows
		// ends before 小炒3.
		Copies("dishes", "4001", "信息ID", 4101, 20, i => new[] { ("标题", "小炒" + (i + 1)), ("发布时间", "2024-04-" + (10 + i) + " 10:00:00") });
		Begin(Shops + Menu);
		OpenShop("老王家常菜");

		Assert.Equal(new[] { "米饭", "宫保鸡丁", "鱼香肉丝", "小炒20" }, Column("wm_sjsp_UIGrid", "sp_name").Take(4));
		Assert.Equal(20, Column("wm_sjsp_UIGrid", "sp_name").Length);
		// Row 1 (米饭) shows price 2, 0 sold and a 3-star rating drawn as filled and empty stars
		// plus the score. Row 3 has 4.5, drawn as four filled stars.
		Assert.Equal(("2", "总售(0)", "★★★☆☆ 3分"), (Text("item1/price_button/price"), Text("item1/ys"), Text("item1/pj")));
		Assert.Equal(("☆☆☆☆☆ 0分", "★★★★☆ 4.5分"), (Text("item2/pj"), Text("item3/pj")));
		Assert.NotNull(Get<UITexture>("item3/UItex").mainTexture);
		Assert.True(Go("yingye").activeSelf);
		Assert.Null(GameObject.Find("bujieshou"));
		Assert.Equal("起送价￥ 20", Text("order_bc/qisong"));
		// Load more appends the three oldest copies, 小炒3 down to 小炒1, as item21 to item23 and
		// removes the button.
		Click("wmspsp_jzgd");
		Assert.Equal(new[] { "小炒3", "小炒2", "小炒1" }, new[] { Text("item21/sp_name"), Text("item22/sp_name"), Text("item23/sp_name") });
		Assert.Null(GameObject.Find("wmspsp_jzgd"));

		Click("item3");
		Assert.Null(GameObject.Find("UI Root_wm_splb"));
		// Tapping a dish swaps the menu for its review page. Reviewer names are masked to their
		// first and last letter with five stars between, and an empty review reads 无.
		Assert.Equal(("鱼香肉丝", "￥ 18", "酸甜微辣"), (Text("tirle"), Text("wm_sp_pj/price"), Text("wm_sp_pj/jianjie")));
		Assert.Equal(new[] { "l*****i", "d*****r" }, Column("wm_sppj_UIGrid", "username"));
		Assert.Equal(new[] { "无", "很好吃" }, Column("wm_sppj_UIGrid", "pj_content"));
		Assert.Equal(new[] { "★★★☆☆", "★★★★★" }, Column("wm_sppj_UIGrid", "pj"));
		Assert.NotNull(Get<UITexture>("zhutu").mainTexture);
		Assert.Null(GameObject.Find("wupingjia"));
		NoErrors();
	}

	[Fact]
	public void TO3_NightNoReviewsNoNetwork()
	{
		// With Clock(2) the two shops show different closed messages. 许昌烩面馆 offers a call button
		// that opens a tel: link, 老王家常菜 has none, and the price buttons no longer react.
		Clock(2);
		Begin(Shops + Menu);
		var list = Go("wm");
		OpenShop("许昌烩面馆");
		var menu = Go("UI Root_wm_splb");
		Assert.Equal("夜间请直接拨打电话提交订单", Text("bujieshou/Label"));
		Assert.Null(GameObject.Find("yingye"));
		Assert.False(Player.Click(Go("item1/price_button")));
		Click("call");
		Assert.Equal(new[] { "tel:13800002222" }, Player.OpenedUrls);

		// list and menu were fetched while active, because GameObject.Find cannot see them once
		// hidden. The test switches pages by hand through these references.
		menu.SetActive(false);
		list.SetActive(true);
		OpenShop("老王家常菜");
		Assert.Equal("休息中，暂不接受新的订单", Text("bujieshou/Label"));
		Assert.Null(GameObject.Find("call"));
		Click("item1");
		// A dish without reviews shows wupingjia and an empty grid.
		Assert.True(Go("wupingjia").activeSelf);
		Assert.Equal(0, Go("wm_sppj_UIGrid").transform.childCount);

		Go("UI Root_wm_sppj").SetActive(false);
		menu.SetActive(true);
		// Offline, reloading the menu writes 网络错误 to the menu's tishi.
		Player.Offline = true;
		Click("Button_dianpu_sp");
		Assert.Equal("网络错误", Text("UI Root_wm_splb/tishi"));
		NoErrors();
	}

	[Fact]
	public void TO4_BasketCountsRemoveAndBack()
	{
		Begin(Shops + Menu);
		OpenShop("老王家常菜");
		// One 鱼香肉丝 at 18 against a 20 minimum gives count 1, total 18, and 20 - 18 = 2 still
		// missing.
		Click("item3/price_button");
		Assert.Equal(("1", "1", "份  ￥", "18"), (Text("item3/sul"), Text("fen_s"), Text("Label_f_￥"), Text("zongjia")));
		Assert.Equal("还差￥ 2起送", Text("order_bc/qisong"));
		// Two 宫保鸡丁 at 16 add 32, so 3 portions cost 18 + 32 = 50 and the minimum is met.
		Click("item2/price_button");
		Click("item2/price_button");
		Assert.Equal(("3", "50", "去结算"), (Text("fen_s"), Text("zongjia"), Text("order_bc/qisong")));
		// jian lowers a row by one: 50 - 16 = 34 for 2 portions.
		Click("item2/jian");
		Assert.Equal(("1", "2", "34"), (Text("item2/sul"), Text("fen_s"), Text("zongjia")));

		// The basket lists rows in menu order, each with count times price.
		Click("order_car");
		Assert.Null(GameObject.Find("UI Root_wm_splb"));
		Assert.Equal(new[] { "宫保鸡丁", "鱼香肉丝" }, Column("wm_msl_UIGrid", "sp_name"));
		Assert.Equal(new[] { "16", "18" }, Column("wm_msl_UIGrid", "totle_price"));
		Assert.Equal(("2 份美食    ¥34", "去支付"), (Text("meishilan/zongneirong"), Text("ordecar_topay/Label")));
		// Adding a 宫保鸡丁 in the basket gives 2 x 16 = 32 for the row and 34 + 16 = 50 overall.
		Click("meishi1/jia");
		Assert.Equal(("2", "32", "3 份美食    ¥50"), (Text("meishi1/count"), Text("meishi1/totle_price"), Text("meishilan/zongneirong")));
		// Lowering a row that holds one portion asks for confirmation instead of going to zero.
		// Confirming removes the row and leaves 32.
		Click("meishi2/jian");
		Assert.True(Go("meishilan/shanchu").activeSelf);
		Click("msl_jianyi_shanchu");
		Assert.Equal(new[] { "宫保鸡丁" }, Column("wm_msl_UIGrid", "sp_name"));
		Assert.Null(GameObject.Find("meishilan/shanchu"));
		Assert.Equal(("2 份美食    ¥32", "去支付"), (Text("meishilan/zongneirong"), Text("ordecar_topay/Label")));

		// Going back carries the basket state to the menu: 宫保鸡丁 shows 2, and 鱼香肉丝 loses its count
		// and minus controls.
		Click("Button_return");
		Assert.Null(GameObject.Find("meishilan"));
		Assert.Equal(("2", "32", "去结算"), (Text("fen_s"), Text("zongjia"), Text("order_bc/qisong")));
		Assert.Equal("2", Text("item2/sul"));
		Assert.Null(GameObject.Find("item3/sul"));
		Assert.Null(GameObject.Find("item3/jian"));
		NoErrors();
	}

	[Fact]
	public void TO4_EmptyBasketAndBelowTheMinimum()
	{
		Begin(Shops + Menu);
		OpenShop("老王家常菜");
		// An empty basket does not open.
		Click("gouwuche");
		Assert.Null(GameObject.Find("meishilan"));
		Click("item3/price_button");
		Click("gouwuche");
		// Below the minimum, the pay button shows the shortfall. Tapping it leaves neither the
		// basket nor the pay page showing, and the menu total stays 18.
		Assert.Equal("还差￥2起送", Text("ordecar_topay/Label"));
		Click("ordecar_topay");
		Assert.Null(GameObject.Find("meishilan"));
		Assert.Null(GameObject.Find("pay"));
		Assert.Equal("18", Text("zongjia"));
		NoErrors();
	}

	/// <summary>
	/// Opens a shop, taps the price button of each given row once, opens the basket and goes to the
	/// pay page. The rows must reach the minimum, since TO4 shows the pay page stays shut
	/// otherwise.
	/// </summary>
	void Basket(string shop, params string[] rows)
	{
		OpenShop(shop);
		foreach (var r in rows) Click(r + "/price_button");
		Click("order_car");
		Click("ordecar_topay");
	}

	[Fact]
	public void TO5_CheckOutLogsInAndPaysOnDelivery()
	{
		// A new user who exists only on the server, used for the login detour.
		store.Table("users").Add(new JsonObject { ["用户名"] = "xiaoming", ["密码"] = "pw12345", ["邮箱"] = "", ["手机"] = "", ["QQ"] = "" });
		Begin(Shops + Menu);
		OpenShop("许昌烩面馆");
		// A shop with its own delivery fee shows the extra charge instead of a minimum.
		Assert.Equal("另需￥5配送费", Text("order_bc/qisong"));
		Click("item2/price_button");
		Click("item1/price_button");
		Click("order_car");
		// The fee appears as a third basket row, meishi3, after the two dishes.
		Assert.Equal("￥  5", Text("meishi3/pei_price"));
		Assert.Equal(("2 份美食    ¥36", "去支付"), (Text("meishilan/zongneirong"), Text("ordecar_topay/Label")));
		Click("ordecar_topay");
		Assert.Null(GameObject.Find("meishilan"));
		// The pay page repeats the shop name above the basket summary line.
		Assert.Equal("许昌烩面馆\n2 份美食    ¥36", Text("pay/xinxi"));
		Click("ordercar_pay");
		Assert.Equal("请先登录", Text("pay/tishi"));

		// Paying without a login sends the user to the login page. A successful login returns to
		// the pay page with the login link and the hint hidden.
		Click("pay/denglu");
		Assert.Null(GameObject.Find("pay"));
		Get<UIInput>("UI Root_Login/user").value = "xiaoming";
		Get<UIInput>("UI Root_Login/pwd").value = "pw12345";
		Click("Button_Login");
		Assert.Null(GameObject.Find("UI Root_Login"));
		Assert.Null(GameObject.Find("pay/denglu"));
		Assert.Null(GameObject.Find("pay/tishi"));

		Click("pay/hdfk");
		// Choosing pay-on-delivery tints its sprite to 111, 136, 255.
		Assert.Equal(new Color(111f / 255f, 136f / 255f, 1f), Get<UISprite>("hdfk/Sprite").color);
		Get<UIInput>("pay/dizhi").value = "魏都区学院路8号";
		Get<UIInput>("pay/tel").value = "13900001234";
		Click("ordercar_pay");
		// The confirmation text is built from the logged-in user name, the address and the phone.
		Assert.Equal("尊敬的:xiaoming用户\n您的送货地址为:魏都区学院路8号\n您的联系电话为:13900001234\n确定后是否提交订单？", Text("queren/Label"));
		Click("queren/tijiao");
		Assert.True(Go("chenggong").activeSelf);
		Assert.Null(GameObject.Find("pay"));

		// Confirming stores one order for the user with total 36, the pay-on-delivery status, the
		// address, the phone and one line per dish.
		var order = store.Table("takeout_orders").Single(o => (string)o["用户名"] == "xiaoming");
		Assert.Equal(("许昌烩面馆", "36", "货到付款", "魏都区学院路8号", "13900001234"),
			((string)order["商家店名"], (string)order["合计"], (string)order["支付状态"], (string)order["地址"], (string)order["电话"]));
		Assert.Equal(new[] { "牛肉烩面x1", "羊肉烩面x1" }, order["OrderList"].AsArray().Select(l => (string)l["商品名称"] + "x" + (string)l["数量"]));
		NoErrors();
	}

	[Fact]
	public void TO5_MissingFieldsOnlinePaymentUnpaidNoNetwork()
	{
		// demo_user is stored as logged in, so the pay page hides the login link.
		Begin(Shops + Menu, "demo_user");
		Basket("老王家常菜", "item2", "item3");
		Assert.Null(GameObject.Find("pay/denglu"));
		Click("ordercar_pay");
		// The checks run in order: address and phone first, then the payment method.
		Assert.Equal("请填写用户信息", Text("pay/tishi"));
		Get<UIInput>("pay/dizhi").value = "许昌学院";
		Get<UIInput>("pay/tel").value = "13700000000";
		Click("ordercar_pay");
		Assert.Equal("请选择支付方式", Text("pay/tishi"));

		Click("pay/wx");
		Click("ordercar_pay");
		Click("queren/tijiao");
		// An online method hands the payment to AndroidActivity. The amount is in hundredths: 16 +
		// 18 = 34 becomes 3400.
		Assert.StartsWith("wxPay(", AndroidActivity.LastPayment);
		Assert.Contains(", 3400, ", AndroidActivity.LastPayment);
		Click("pay/zfb");
		Click("ordercar_pay");
		Click("queren/tijiao");
		var trade = (string)store.Table("takeout_orders").Last()["订单编号"];
		// The order number is 15 characters long and is passed into the payment call.
		Assert.Equal(15, trade.Length);
		Assert.StartsWith("aliPay(", AndroidActivity.LastPayment);
		Assert.Contains(trade, AndroidActivity.LastPayment);
		// Online payments end without the success page, and both orders stay stored with status 1
		// as 未付款.
		Assert.Null(GameObject.Find("chenggong"));
		Assert.Equal(new[] { "未付款", "未付款" }, store.Table("takeout_orders").Where(o => (string)o["商家店名"] == "老王家常菜" && (string)o["状态"] == "1").Select(o => (string)o["支付状态"]));

		// Offline, confirming reports 网络错误 on the pay page.
		Player.Offline = true;
		Click("ordercar_pay");
		Click("queren/tijiao");
		Assert.Equal("网络错误", Text("pay/tishi"));
		NoErrors();
	}

	[Fact]
	public void TO6_MyOrdersByStateLoadMoreDetailsDelete()
	{
		// Twenty copies of order 5002, numbered WM5101 to WM5120, for shops 分店1 to 分店20 at total
		// 15. The first page shows 20 rows with 分店20 on top, which leaves 许昌烩面馆 for the second
		// page.
		Copies("takeout_orders", "5002", "订单ID", 5101, 20, i => new[] { ("订单编号", "WM" + (5101 + i)), ("商家店名", "分店" + (i + 1)), ("合计", "15") });
		Begin(Orders, "demo_user");
		Click("grzx/Button_wmyg");
		Assert.Null(GameObject.Find("grzx/Button_wmyg"));
		Assert.Equal(20, Column("UIGrid_useryigou", "sj_name").Length);
		Assert.Equal(("分店20", "签封号:未签封", "￥：15", "正在配送"), (Text("item1/sj_name"), Text("item1/qfh"), Text("item1/price"), Text("item1/zt")));
		// A load-more tap while offline must leave the button in place. The next tap online
		// appends item21 and removes the button.
		Player.Offline = true;
		Click("ygwm_jzgd");
		Player.Offline = false;
		Click("ygwm_jzgd");
		Assert.Equal("许昌烩面馆", Text("item21/sj_name"));
		Assert.Null(GameObject.Find("ygwm_jzgd"));

		Click("yisongda");
		// The delivered tab holds one order, 老王家常菜, with its seal number and total 36.
		Assert.Equal(new[] { "老王家常菜" }, Column("UIGrid_useryigou", "sj_name"));
		Assert.Equal(("签封号:QF0001", "￥：36", "已送达"), (Text("item1/qfh"), Text("item1/price"), Text("item1/zt")));
		Click("item1");
		Assert.Null(GameObject.Find("wmyg/dingdan"));
		Assert.Equal(new[] { "鱼香肉丝", "宫保鸡丁", "米饭" }, Column("UIGrid_wmddmx", "sp_name"));
		Assert.Equal(new[] { "￥：18", "￥：16", "￥：2" }, Column("UIGrid_wmddmx", "price"));
		Assert.Equal("已送达", Text("item2/pinglun"));
		Click("item2/shanchu");
		Assert.True(Go("xiangqing/shanchu").activeSelf);
		Click("queding");
		Assert.Equal(new[] { "鱼香肉丝", "米饭" }, Column("UIGrid_wmddmx", "sp_name"));
		Assert.Null(GameObject.Find("xiangqing/shanchu"));
		Assert.Equal(new[] { "6001", "6003" }, store.Table("takeout_orders").First(o => (string)o["订单编号"] == "WM5001")["OrderList"].AsArray().Select(l => (string)l["明细ID"]));

		// Return hides the orders page and shows the personal-centre button again.
		Click("wmyg/Button_return");
		Assert.Null(GameObject.Find("wmyg"));
		Assert.NotNull(GameObject.Find("grzx/Button_wmyg"));
		NoErrors();
	}

	[Fact]
	public void TO6_NotLoggedInNoOrdersNoNetwork()
	{
		Begin(Orders);
		Click("grzx/Button_wmyg");
		// Without a login, the hint appears and the orders page stays shut. Setting the two
		// Person_Msg fields by hand is enough to pass the check below.
		Assert.Equal("请先登陆或注册", Text("grzx/tishi"));
		Assert.Null(GameObject.Find("wmyg"));
		Get<Person_Msg>("panduandenglu").shifoudenglu = true;
		Get<Person_Msg>("panduandenglu").username = "newcomer";
		Click("grzx/Button_wmyg");
		Assert.Equal("暂无信息", Text("wmyg/dingdan/tishi"));
		Player.Offline = true;
		Click("yisongda");
		// Offline, switching tabs writes the network message to the list hint.
		Assert.Equal("网络不给力，请检查网络", Text("wmyg/dingdan/tishi"));
		NoErrors();
	}

	[Fact]
	public void TO7_RateADeliveredDish()
	{
		Begin(Orders, "demo_user");
		Click("grzx/Button_wmyg");
		Click("yisongda");
		Click("item1");
		// The second item1 tap is on the details page: row 1 of a delivered order opens the rating
		// page.
		Click("item1");
		Assert.Null(GameObject.Find("wmyg/xiangqing"));
		// tishi is fetched through transform.Find while the page is active, so it can still be
		// read after the page closes.
		var tishi = Go("pingjia").transform.Find("tishi").GetComponent<UILabel>();
		Assert.Equal(Color.grey, Get<UILabel>("pingjia/x5").color);
		// Tapping star 4 fills x1 to x4, leaves x5 empty and writes the score text.
		Click("pingjia/x4");
		Assert.Equal(("★", "★", "☆", "4 分 满意"), (Text("pingjia/x1"), Text("pingjia/x4"), Text("pingjia/x5"), Text("pingjia/fenshu")));
		Get<UIInput>("pingjia/shuru").value = "味道不错";
		Click("Button_stijiao");
		Assert.Equal("成功", tishi.text);
		Assert.Null(GameObject.Find("pingjia"));
		Assert.NotNull(GameObject.Find("wmyg/xiangqing"));
		// The review is stored against dish 4001 with grade 4, and the dish's star grade becomes
		// 4.
		var review = store.Table("discussions").Last();
		Assert.Equal(("4001", "4", "demo_user", "味道不错"), ((string)review["信息ID"], (string)review["评价等级"], (string)review["用户名"], (string)review["内容"]));
		Assert.Equal("4", (string)store.Table("dishes").First(d => (string)d["信息ID"] == "4001")["评价星等级"]);
		NoErrors();
	}

	[Fact]
	public void TO7_OnTheWayNoStarsNoNetwork()
	{
		Begin(Orders, "demo_user");
		Click("grzx/Button_wmyg");
		var orders = Go("wmyg/dingdan");
		// Rows of an on-the-way order say 正在配送, and tapping them does not open the rating page.
		Click("item1");
		Assert.Equal("正在配送", Text("item1/pinglun"));
		Click("item1");
		Assert.Null(GameObject.Find("pingjia"));
		Go("wmyg/xiangqing").SetActive(false);
		orders.SetActive(true);
		Click("yisongda");
		Click("item1");
		Click("item1");
		// Submitting without stars is refused with a hint.
		Click("Button_stijiao");
		Assert.Equal("您还没有打分", Text("pingjia/tishi"));
		Click("pingjia/x2");
		// Emptying the order's lines in the store makes the server reject the review, so the page
		// reports 失败.
		store.Table("takeout_orders").First(o => (string)o["订单编号"] == "WM5001")["OrderList"].AsArray().Clear();
		Click("Button_stijiao");
		Assert.Equal("失败", Text("pingjia/tishi"));
		Player.Offline = true;
		Click("Button_stijiao");
		Assert.Equal("请检查网络", Text("pingjia/tishi"));
		// After these failures, the submit button is still enabled and the discussions table holds
		// 2 rows.
		Assert.True(Get<BoxCollider>("Button_stijiao").enabled);
		Assert.Equal(2, store.Table("discussions").Count);
		NoErrors();
	}

	[Fact]
	public void TO8_FavouriteShops()
	{
		// 14 extra shops plus favourite rows for 3001, 3003 and 3101 to 3114 give 16 favourites.
		// Favouriting 许昌烩面馆 below makes 17: 15 on the first page and 2 after load more.
		Copies("merchants", "3001", "商家ID", 3101, 14, i => new[] { ("店名", "分店" + (i + 1)) });
		foreach (var sid in new[] { "3001", "3003" }.Concat(Enumerable.Range(3101, 14).Select(i => i.ToString())))
			store.Table("collects").Add(new JsonObject { ["id"] = store.NewId(), ["用户名"] = "demo_user", ["sid"] = sid });
		Begin(Shops + Menu + Favourites, "demo_user");
		OpenShop("许昌烩面馆");
		// A shop that is not yet a favourite shows a grey 150, 150, 150 heart, which turns red
		// once added.
		Assert.Equal(new Color(150f / 255, 150f / 255, 150f / 255), Get<UISprite>("Button_shoucang/xin").color);
		Click("Button_shoucang");
		Assert.Equal(("收藏成功", Color.red), (Text("sc_tishi/Label"), Get<UISprite>("Button_shoucang/xin").color));
		var menu = Go("UI Root_wm_splb");
		menu.SetActive(false);

		Click("zhuye/Button_sc");
		Assert.Null(GameObject.Find("zhuye"));
		// The shop just favourited comes first, followed by the copies from 分店14 down.
		var names = Column("UIGrid_scwm", "dianming");
		Assert.Equal(15, names.Length);
		Assert.Equal(new[] { "许昌烩面馆", "分店14" }, names.Take(2));
		Assert.Equal(("商家不支持配送，配送费5", "魏都区"), (Text("item1/hd"), Text("item1/diqu")));
		Assert.NotNull(Get<UITexture>("item1/UItex").mainTexture);
		// The load-more row is named wmsc_jzgditem. It appends 片皮烤鸭 and 老王家常菜 as item16 and
		// item17.
		Click("wmsc_jzgditem");
		Assert.Equal(new[] { "片皮烤鸭", "老王家常菜" }, new[] { Text("item16/dianming"), Text("item17/dianming") });

		Click("item1");
		Assert.Null(GameObject.Find("scye"));
		// Opening a favourite from this page loads its menu with the heart already red.
		Assert.Equal(new[] { "牛肉烩面", "羊肉烩面" }, Column("wm_sjsp_UIGrid", "sp_name"));
		Assert.Equal(Color.red, Get<UISprite>("Button_shoucang/xin").color);
		Click("Button_shoucang");
		Assert.Equal("已取消", Text("sc_tishi/Label"));
		// Cancelling removes the collects row for 3002, the shop favourited above.
		Assert.DoesNotContain(store.Table("collects"), r => (string)r["sid"] == "3002");

		NoErrors();
	}

	[Fact]
	public void TO8_NotLoggedInNoFavouritesNoNetwork()
	{
		Begin(Shops + Menu + Favourites);
		OpenShop("老王家常菜");
		// Without a login, the favourite button only shows a hint, and the favourites page shows
		// its own hint.
		Click("Button_shoucang");
		Assert.Equal("请先登录", Text("sc_tishi/Label"));
		Go("UI Root_wm_splb").SetActive(false);
		Click("zhuye/Button_sc");
		Assert.Equal("您还没有登录", Text("scye/wmlist/tishi"));
		Get<Person_Msg>("panduandenglu").shifoudenglu = true;
		Get<Person_Msg>("panduandenglu").username = "newcomer";
		// After setting the login by hand, the takeout tab reloads and shows 暂无信息 for a user with
		// no favourites, then 网络错误 when offline.
		Click("sc_waimai");
		Assert.Equal("暂无信息", Text("scye/wmlist/tishi"));
		Player.Offline = true;
		Click("sc_waimai");
		Assert.Equal("网络错误", Text("scye/wmlist/tishi"));
		NoErrors();
	}

	/// <summary>
	/// A minimal scene for the default dish list and its load-more control.
	/// </summary>
	const string Default = @"
waimai_moren BoxCollider waimai_moren waimai_moren.grid=waimai_UIGrid
waimai_UIGrid UIGrid
wamai_jzgd waimai_jiazaigengduo waimai_jiazaigengduo.grid=waimai_UIGrid
";

	[Fact]
	public void TO9_DefaultListAndLoadMore()
	{
		// 14 plain copies of dish 4001. The first page holds 15 dishes, item1 to item15, followed
		// by a zc_jzgd row as the 16th child.
		Copies("dishes", "4001", "信息ID", 4201, 14, i => new (string, string)[0]);
		Begin(Default);
		Click("waimai_moren");
		var grid = Go("waimai_UIGrid").transform;
		Assert.Equal(16, grid.childCount);
		Assert.Equal(("item15", "zc_jzgd"), (grid.GetChild(14).name, grid.GetChild(15).name));
		Click("zc_jzgd");
		// After load more, the grid holds item1 to item20 in order and no zc_jzgd row.
		Assert.Equal(Enumerable.Range(1, 20).Select(i => "item" + i), Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).name));
		NoErrors();
	}

	[Fact]
	public void TO9_NoNetwork()
	{
		Begin(Default);
		Player.Offline = true;
		// Offline, the default list stays empty.
		Click("waimai_moren");
		Assert.Equal(0, Go("waimai_UIGrid").transform.childCount);
		NoErrors();
	}
}
