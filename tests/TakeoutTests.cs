using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class TakeoutTests : JobTest
{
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

	readonly string zone;

	public TakeoutTests()
	{
		zone = Environment.GetEnvironmentVariable("TZ");
		Clock(12);
		StartServer();
	}

	public override void Dispose()
	{
		Environment.SetEnvironmentVariable("TZ", zone);
		TimeZoneInfo.ClearCachedData();
		base.Dispose();
	}

	/// <summary>Sets the device clock's local hour (the scripts open and close shops by DateTime.Now.Hour).</summary>
	static void Clock(int hour)
	{
		int o = ((hour - DateTime.UtcNow.Hour) % 24 + 24) % 24;
		if (o > 12) o -= 24;
		Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (o > 0 ? "-" : "+") + Math.Abs(o));
		TimeZoneInfo.ClearCachedData();
		Assert.Equal(hour, DateTime.Now.Hour);
	}

	/// <summary>Copies of a row of a table with its key "id" renumbered from first, the others as set.</summary>
	void Copies(string table, string from, string id, int first, int n, Func<int, (string, string)[]> set)
	{
		var row = store.Table(table).First(r => (string)r[id] == from);
		for (int i = 0; i < n; i++)
		{
			var copy = row.DeepClone().AsObject();
			copy[id] = (first + i).ToString();
			foreach (var (k, v) in set(i)) copy[k] = v;
			store.Table(table).Add(copy);
		}
	}

	void Begin(string scene, string user = null)
	{
		if (user != null) WritePerson(user, "x", "河南省", "许昌市", "魏都区");
		Load(Start + scene);
		Player.RunUntilIdle();
	}

	/// <summary>From the shop list ("全部"), taps the shop row that shows name.</summary>
	void OpenShop(string name)
	{
		Click("wm/Button_xuanze");
		Click("fl1");
		var row = Go("wm_sj_UIGrid").transform;
		for (int i = 0; i < row.childCount; i++)
			if (Text(row.GetChild(i).name + "/dianming") == name) { Click(row.GetChild(i).name); return; }
		throw new Xunit.Sdk.XunitException("no shop " + name);
	}

	static string[] Column(string grid, string label)
	{
		var t = Go(grid).transform;
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).Where(n => GameObject.Find(n + "/" + label) != null)
			.Select(n => Text(n + "/" + label)).ToArray();
	}

	[Fact]
	public void TO1_ShopsByCategoryAndLoadMore()
	{
		Copies("merchants", "3001", "商家ID", 3101, 14, i => new[] { ("店名", "分店" + (i + 1)), ("总售", (i + 1).ToString()) });
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", "34.03,113.83");
		Begin(Shops + Menu);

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
		Assert.Equal("总售512份/配送费￥5元/60分钟送达", Text("item1/tiaojian"));
		Assert.Equal("商家不支持配送，配送费5", Text("item1/hd"));
		Assert.Equal("2公里以内", Text("item1/diqu"));
		Assert.Null(GameObject.Find("item1/Sprite_s"));
		Assert.NotNull(Get<UITexture>("item1/UItex").mainTexture);

		Click("wm/Button_xuanze");
		Click("fl1");
		var names = Column("wm_sj_UIGrid", "dianming");
		Assert.Equal(15, names.Length);
		Assert.Equal(new[] { "许昌烩面馆", "老王家常菜", "片皮烤鸭", "分店14" }, names.Take(4));
		Assert.Equal("总售356份/20元起送/30分钟送达", Text("item2/tiaojian"));
		Assert.Equal(("商家免费配送", "300米以内"), (Text("item2/hd"), Text("item2/diqu")));
		Click("sj_jzgd");
		Assert.Equal(new[] { "分店2", "分店1" }, new[] { Text("item16/dianming"), Text("item17/dianming") });
		Assert.Null(GameObject.Find("sj_jzgd"));

		Click("item2");
		Assert.Null(GameObject.Find("wm"));
		Assert.Equal("wm_laowang", Get<wm_dp_sp>("Button_dianpu_sp").sj_name);
		NoErrors();
	}

	[Fact]
	public void TO1_NoShopsOrNoNetwork()
	{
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
}
