/*
 * Tests the parcel screens and the laundry screens by driving a scripted Unity scene with clicks
 * and checking labels, stored table rows and files written to the data folder. Each scene is built
 * from a text in which each line gives an object path, its components and component.field=path
 * wiring; Global is shared by both texts. The parcel facts load Parcels directly, and the laundry
 * facts go through LoadLaundry, which also fills the day picker's label array. Most facts seed a
 * login with WritePerson after StartServer. They then walk one screen path and switch
 * Player.Offline on to reach the network-error branches. Each fact ends with NoErrors.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Facts named EX cover the parcel pages and facts named LA cover the laundry pages. Login state
/// always lives in the Person_Msg on panduandenglu, which both scene texts get from Global.
/// </summary>
public class ParcelLaundryTests : JobTest
{
	/// <summary>
	/// Both scenes start with this text. It puts Person_Msg on panduandenglu, which the logged-out
	/// facts set by hand, and wires diqu_xinxi to its own label.
	/// </summary>
	const string Global = @"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
";

	// The parcel pages: courier home (kd) with the sent list and the price page, the send page (jj), its
	// detail page (xq) and the region picker (sheng, run by the region choice).
	const string Parcels = Global + @"
zhujiemian/Button_kuaidi BoxCollider dakai_kuaidi dakai_kuaidi.zhujiemian=zhujiemian dakai_kuaidi.kuaidi_jiemian=kd
!kd
kd/wojichu_Button BoxCollider diji_wojichude diji_wojichude.title_wjcd=kd/title diji_wojichude.scrow_View=kd/list diji_wojichude.chajia_ye=kd/chajia diji_wojichude.fenlsixuanze=kd/title/xiala diji_wojichude.all=kd/title/xiala/Button_quanbu diji_wojichude.qunbu=kd/title/xiala/Button_quanbu/Label diji_wojichude.yiji=kd/title/xiala/Button_yiqian diji_wojichude.have_ji=kd/title/xiala/Button_yiqian/Label diji_wojichude.no_ji=kd/title/xiala/Button_weiqian diji_wojichude.meiyouji=kd/title/xiala/Button_weiqian/Label diji_wojichude.kuaidi_jz=kd/jz_kuaidi
kd/title BoxCollider title_xianshi title_xianshi.xialaxianshi=kd/title/xiala title_xianshi.shang_xia=kd/title/jiantou
kd/title/jiantou UISprite
kd/title/jichu_xianshi UILabel
!kd/title/xiala
kd/title/xiala/Button_quanbu/Label UILabel
kd/title/xiala/Button_yiqian/Label UILabel
kd/title/xiala/Button_weiqian/Label UILabel
kd/title/xiala/Button_quanbu BoxCollider UISprite fenleichakan_woji" + Tab + @"
kd/title/xiala/Button_yiqian BoxCollider UISprite fenleichakan_woji" + Tab + @"
kd/title/xiala/Button_weiqian BoxCollider UISprite fenleichakan_woji" + Tab + @"
kd/jz_kuaidi jiazai_kuaidi jiazai_kuaidi.xilaliebiao=kd/list jiazai_kuaidi.grid=kd/list/UIGrid_kd jiazai_kuaidi.tishi=kd/tishi jiazai_kuaidi.jiazai_tishi=kd/jiazai
kd/list UIPanel
kd/list/UIGrid_kd UIGrid
!kd/tishi UILabel
!kd/jiazai
!kd/dlts UILabel
kd/ceshi BoxCollider ceshi_kuaidi
kd/Button_jijian BoxCollider open_jijian open_jijian.jijian_ye=jj open_jijian.kuaidi_zhuye=kd open_jijian.sheshixina=jj/xinxi open_jijian.xiangxixi=jj/xiangqing open_jijian.zhongliang=jj/zhongliang open_jijian.dlts_tishi=kd/dlts
kd/Button_chajia BoxCollider chajia_kuaidi chajia_kuaidi.scrowView=kd/list chajia_kuaidi.xinxi_title=kd/title chajia_kuaidi.chajia=kd/chajia chajia_kuaidi.meiyoutishi=kd/tishi chajia_kuaidi.jiazai_tishi=kd/jiazai chajia_kuaidi.xuznze=kd/title/xiala chajia_kuaidi.zhl=kd/chajia/zhongliang
!kd/chajia
kd/chajia/zhongliang UIInput
kd/chajia/Button_chaxun BoxCollider UIButton jiage_chaxun jiage_chaxun.zhongliang=kd/chajia/zhongliang jiage_chaxun.aaasafa=kd/chajia/jieguo/Label jiage_chaxun.zijide=kd/chajia/Button_chaxun jiage_chaxun.zj=kd/chajia/Button_chaxun jiage_chaxun.tishi_xianshi=kd/chajia/jieguo/tishi jiage_chaxun.jieg=kd/chajia/jieguo
!kd/chajia/jieguo
kd/chajia/jieguo/Label UILabel
!kd/chajia/jieguo/tishi UILabel
kd/Button_tixing BoxCollider dakai_kdtx dakai_kdtx.kudizhuye=kd dakai_kdtx.tixingye=kdtx dakai_kdtx.weizhi=kdtx/panel
!kdtx
kdtx/panel UIPanel
!jj
jj/xinxi UILabel
jj/xiangqing UILabel
jj/zhongliang UIInput
jj/wupin UIInput
jj/beizhu UIInput
!jj/tishi UILabel
jj/Button_tianjia BoxCollider daikai_sjaddress daikai_sjaddress.jijian_ye=jj daikai_sjaddress.sjr_xiangqing=xq daikai_sjaddress.xianshi=jj/xinxi daikai_sjaddress.xiaqingxianshi=jj/xiangqing
jj/Button_jia BoxCollider zengjia_zhongliang zengjia_zhongliang.shuru=jj/zhongliang
jj/Button_jian BoxCollider jianshao_zhongliang jianshao_zhongliang.shuliang=jj/zhongliang
jj/Button_jifu/Label UILabel
jj/Button_daofu/Label UILabel
jj/Button_tijiao BoxCollider tijiao_kuaidi tijiao_kuaidi.xinxi=jj/xinxi tijiao_kuaidi.tishi=jj/tishi tijiao_kuaidi.zhongliang=jj/zhongliang tijiao_kuaidi.jituowu=jj/wupin tijiao_kuaidi.beizhu=jj/beizhu tijiao_kuaidi.tijiao_tishi=jj/queren tijiao_kuaidi.woyaojijianye=jj tijiao_kuaidi.city_zhuye=kd tijiao_kuaidi.zijidinaji=jj/Button_tijiao
jj/Button_jifu BoxCollider UIButton jf_df_dianji jf_df_dianji.ziji=jj/Button_jifu jf_df_dianji.zijideL=jj/Button_jifu/Label jf_df_dianji.qita=jj/Button_daofu jf_df_dianji.qitadeL=jj/Button_daofu/Label jf_df_dianji.aaaa=jj/Button_tijiao
jj/Button_daofu BoxCollider UIButton jf_df_dianji jf_df_dianji.ziji=jj/Button_daofu jf_df_dianji.zijideL=jj/Button_daofu/Label jf_df_dianji.qita=jj/Button_jifu jf_df_dianji.qitadeL=jj/Button_jifu/Label jf_df_dianji.aaaa=jj/Button_tijiao
!jj/queren
jj/queren/Button_queding BoxCollider dianji_tijiaokuaidi dianji_tijiaokuaidi.sure_tijiaokd=jj/queren
jj/queren/Button_quxiao BoxCollider quxiao_kdtj quxiao_kdtj.sure_kuaidi=jj/queren
jj/Button_fanhui BoxCollider woyaojijian_fanhui woyaojijian_fanhui.woyaojijian=jj woyaojijian_fanhui.jijian_shouye=kd
!xq
xq/diqu UILabel
xq/j_name UIInput
xq/j_phone UIInput
xq/j_address UIInput
xq/s_name UIInput
xq/s_phone UIInput
xq/s_address UIInput
!xq/tishi UILabel
xq/Button_xuanqu BoxCollider dao_xuanzedizhi dao_xuanzedizhi.diandanye=xq dao_xuanzedizhi.xuanzesheng=sheng dao_xuanzedizhi.xianshi=xq/diqu dao_xuanzedizhi.j_name=xq/j_name dao_xuanzedizhi.j_phone=xq/j_phone dao_xuanzedizhi.j_address=xq/j_address dao_xuanzedizhi.s_name=xq/s_name dao_xuanzedizhi.s_phone=xq/s_phone dao_xuanzedizhi.s_address=xq/s_address
xq/Button_wancheng BoxCollider xinxi_wancheng xinxi_wancheng.shengshixian=xq/diqu xinxi_wancheng.j_name=xq/j_name xinxi_wancheng.j_Phone=xq/j_phone xinxi_wancheng.j_Address=xq/j_address xinxi_wancheng.s_name=xq/s_name xinxi_wancheng.s_Phone=xq/s_phone xinxi_wancheng.s_Address=xq/s_address xinxi_wancheng.zhegeye=xq xinxi_wancheng.jikuadi_ye=jj xinxi_wancheng.tishi=xq/tishi
!sheng
""sheng/UI Root_sheng""
sheng/jiazai_sheng jizai_sheng
sheng/dao_xuanshi sheng_shi
sheng/sheng_return BoxCollider fanhui_xuanze fanhui_xuanze.xuane=sheng fanhui_xuanze.jidan_ye=xq
";

	/// <summary>
	/// The same wiring is appended to each of the three filter buttons. Each fenleichakan_woji
	/// instance therefore sees the dropdown, the arrow sprite and all three buttons with their
	/// labels, whichever one is clicked. A const may be used above its declaration.
	/// </summary>
	const string Tab = " fenleichakan_woji.xianshi=kd/title/xiala fenleichakan_woji.shangxia=kd/title/jiantou fenleichakan_woji.button_1=kd/title/xiala/Button_quanbu"
		+ " fenleichakan_woji.button_2=kd/title/xiala/Button_yiqian fenleichakan_woji.button_3=kd/title/xiala/Button_weiqian fenleichakan_woji.l_1=kd/title/xiala/Button_quanbu/Label"
		+ " fenleichakan_woji.l_2=kd/title/xiala/Button_yiqian/Label fenleichakan_woji.l_3=kd/title/xiala/Button_weiqian/Label";

	/// <summary>
	/// Writes straight into UIInput.value. On the price page, each call is followed by
	/// Player.Frame() before the next click, so the query button can react to the new value.
	/// </summary>
	static void Type(string path, string value) { Get<UIInput>(path).value = value; }

	/// <summary>
	/// Used for the status and payment labels, which turn Color.red when a parcel is unclaimed or
	/// when 到付 is chosen.
	/// </summary>
	static Color LabelColor(string path) { return Get<UILabel>(path).color; }

	static string[] Rows(string grid)
	{
		var t = Go(grid).transform;
		// Gives one string per grid child, in child order, as status then info, for example "未领件
		// 郑州市/金水区/花园路8号". The child's name is passed to Text with /zt and /xinxi appended.
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).Select(n => Text(n + "/zt") + " " + Text(n + "/xinxi")).ToArray();
	}

	/// <summary>What the region choice leaves for the parcel form (dizuxunze_wancheng with "kuaidi").</summary>
	void ChooseRegion(string sheng, string shi, string xian)
	{
		// Leaves the same city_tranform.xml in the data folder that the region choice leaves, with
		// the three region parts filled and the six contact fields empty. The facts then send
		// gengxinxianshi to xq/Button_xuanqu, after which xq/diqu reads "河南省,郑州市,金水区".
		File.WriteAllText(Path.Combine(data, "city_tranform.xml"), "<city_tranform><address_sheng>" + sheng + "</address_sheng><address_shi>" + shi
			+ "</address_shi><address_xian>" + xian + "</address_xian><j_name /><j_phone /><j_address /><s_name /><s_phone /><s_address /></city_tranform>");
	}

	// The laundry pages: the item list by class with its basket (X), the order page (O) with its pickup
	// time picker, the success page, and my laundry orders with their lines.
	const string X = "\"UI Root_sqxd", O = "\"UI Root_xyxx_ordersure", G = X + "/Window Panel_gwl";

	static string Tabs(string cls)
	{
		// Paths under X contain a space, so X and O open a double quote and every use closes it
		// with a trailing quote. That quote is \" here and "" in verbatim text. Each class tab's
		// component (cls) is wired to all four item lists and all four arrow sprites.
		return $" {cls}.sx={X}/sx\" {cls}.gx={X}/gx\" {cls}.xj={X}/xj\" {cls}.ph={X}/ph\" {cls}.s_sx={X}/Button_sx/jt\" {cls}.s_gx={X}/Button_gx/jt\""
			+ $" {cls}.s_xj={X}/Button_xj/jt\" {cls}.s_ph={X}/Button_ph/jt\"";
	}

	static string Pay(string cls)
	{
		// The same payment wiring goes to each of the three payment buttons. Each one therefore
		// sees the whole group and the submit button.
		return $" {cls}.hdfk={O}/Button_hdfk\" {cls}.zfbzf={O}/Button_zfb\" {cls}.wxzf={O}/Button_wx\" {cls}.aaa={O}/tijiao_Button\"";
	}

	/// <summary>
	/// This is static readonly rather than const because the text calls Tabs, Pay and LINQ when it
	/// runs. The two generated lines expand into an arrow sprite and a grid for each of sx, gx, xj
	/// and ph, and into day1 to day7, each with a Label.
	/// </summary>
	static readonly string Laundry = Global + $@"
shequ/Button_xiyi BoxCollider dakai_xx dakai_xx.shequ=shequ dakai_xx.xx_list={X}"" dakai_xx.tishi=shequ/tishi
!shequ/tishi UILabel
!{X}""
{X}/Button_sx"" BoxCollider dianji_shuixi{Tabs("dianji_shuixi")}
{X}/Button_gx"" BoxCollider dianji_ganxi{Tabs("dianji_ganxi")}
{X}/Button_xj"" BoxCollider dianji_xj{Tabs("dianji_xj")}
{X}/Button_ph"" BoxCollider dianji_ph{Tabs("dianji_ph")}
{string.Concat(new[] { "sx", "gx", "xj", "ph" }.Select(c => $"{X}/Button_{c}/jt\" UISprite\n{X}/{c}/UIGrid_{c}\" UIGrid\n"))}
{X}/fljz_xyxx"" jizai_xiyixixie jizai_xiyixixie.tishi={X}/tishi"" jizai_xiyixixie.jiazai={X}/jiazai"" jizai_xiyixixie.sx_grid={X}/sx/UIGrid_sx"" jizai_xiyixixie.gx_grid={X}/gx/UIGrid_gx"" jizai_xiyixixie.xj_grid={X}/xj/UIGrid_xj"" jizai_xiyixixie.ph_grid={X}/ph/UIGrid_ph""
!{X}/tishi"" UILabel
!{X}/jiazai"" UILabel
{X}/z_fs"" UILabel
{X}/z_zj"" UILabel
{X}/z_fh"" UILabel
{X}/Button_gwl"" BoxCollider dianji_gwl dianji_gwl.gwlist={G}"" dianji_gwl.grid={G}/panel/UIGrid_gwl"" dianji_gwl.shuliang={X}/z_fs"" dianji_gwl.ziji_de={X}/Button_gwl"" dianji_gwl.panel={G}/panel""
!{G}""
{G}/panel"" UIPanel
{G}/panel/UIGrid_gwl"" UIGrid shuaxin_grid shuaxin_grid.grid={G}/panel/UIGrid_gwl""
{G}/Button_guanbi"" BoxCollider gwl_xiaoshi gwl_xiaoshi.gwl={G}""
{X}/Button_xuanhao"" BoxCollider UIButton xuanze_wangcheng xuanze_wangcheng.aaaa={X}/z_fs"" xuanze_wangcheng.wangxhe={X}/Button_xuanhao"" xuanze_wangcheng.gwl_list={G}"" xuanze_wangcheng.list_ye={X}"" xuanze_wangcheng.tijiaoye={O}"" xuanze_wangcheng.zongjia={X}/z_zj"" xuanze_wangcheng.zj_xs={O}/jiage/price"" xuanze_wangcheng.zs_count={X}/z_fs""
{X}/Button_fanhui"" BoxCollider xx_shequlist xx_shequlist.xx_list={X}"" xx_shequlist.shequ=shequ
!{O}""
{O}/jiage/price"" UILabel
{O}/time"" UILabel UILabel.text=请选择取件时间
{O}/Button_time"" BoxCollider dakai_xunshijian dakai_xunshijian.dakaixunqushijian={O}/day_time"" dakai_xunshijian.tishi={O}/day_time/tishi""
!{O}/day_time""
!{O}/day_time/tishi""
{O}/day_time/Scroll View_day"" jiazai_riqi
{O}/day_time/Scroll View_day/Grid_day"" UICenterOnChild
{string.Concat(Enumerable.Range(1, 7).Select(i => $"{O}/day_time/Scroll View_day/Grid_day/day{i}\" BoxCollider shijian_xuanqu\n{O}/day_time/Scroll View_day/Grid_day/day{i}/Label\" UILabel\n"))}
{O}/day_time/Grid_time"" UICenterOnChild
{O}/day_time/Grid_time/time1"" BoxCollider sjxs_xuanqu
{O}/day_time/Grid_time/time1/Label"" UILabel UILabel.text=9:00-11:00
{O}/day_time/Grid_time/time2"" BoxCollider sjxs_xuanqu
{O}/day_time/Grid_time/time2/Label"" UILabel UILabel.text=14:00-16:00
{O}/day_time/done"" BoxCollider queding_shijian queding_shijian.day= queding_shijian.time= queding_shijian.tishi={O}/day_time/tishi"" queding_shijian.xuanshi={O}/day_time"" queding_shijian.xianshi={O}/time"" # Unity serializes its public strings as """"
{O}/day_time/quxiao"" BoxCollider qux_xunshi qux_xunshi.xunshi={O}/day_time""
{O}/address"" UIInput
{O}/tel"" UIInput
!{O}/tishi"" UILabel
{O}/Button_hdfk"" BoxCollider UISprite zxy_hdfk{Pay("zxy_hdfk")}
{O}/Button_zfb"" BoxCollider UISprite xyx_zfbzf{Pay("xyx_zfbzf")}
{O}/Button_wx"" BoxCollider UISprite xyx_wxzf{Pay("xyx_wxzf")}
{O}/tijiao_Button"" BoxCollider tijiao_xx_order tijiao_xx_order.time={O}/time"" tijiao_xx_order.address={O}/address"" tijiao_xx_order.tel={O}/tel"" tijiao_xx_order.tishi={O}/tishi"" tijiao_xx_order.ziji={O}/tijiao_Button"" tijiao_xx_order.tijiao_ye={O}"" tijiao_xx_order.chenggongye=ok tijiao_xx_order.hdfk={O}/Button_hdfk"" tijiao_xx_order.zfbzf={O}/Button_zfb"" tijiao_xx_order.wxzf={O}/Button_wx""
{O}/Button_return"" BoxCollider fanhui_xxlist fanhui_xxlist.xx_list={X}"" fanhui_xxlist.order_down={O}"" fanhui_xxlist.xunshi={O}/time"" fanhui_xxlist.address={O}/address"" fanhui_xxlist.day_time={O}/day_time""
!ok
grzx/Button_xxdd BoxCollider dakai_shequdingdan dakai_shequdingdan.grzx=grzx dakai_shequdingdan.xixe=xxdd dakai_shequdingdan.tishi=grzx/tishi
!grzx/tishi UILabel
!xxdd
xxdd/Button_xyx BoxCollider djjz_xyxx
xxdd/jzdd jz_xyxdd jz_xyxdd.grid=xxdd/panel/UIGrid_xyx jz_xyxdd.xilaliebiao=xxdd/panel jz_xyxdd.tishi=xxdd/tishi jz_xyxdd.zhengzaijiazai=xxdd/jiazai
xxdd/panel/UIGrid_xyx UIGrid
xxdd/panel UIPanel
!xxdd/tishi UILabel
!xxdd/jiazai
xxdd/dao_xiangqing dao_xxxiangqing dao_xxxiangqing.dingdye=xxdd dao_xxxiangqing.ddmingxiye=xxmx
!xxmx
xxmx/jzddmx jzdd_mx jzdd_mx.grid=xxmx/panel/UIGrid_xxmx jzdd_mx.xilaliebiao=xxmx/panel jzdd_mx.tishi=xxmx/tishi
xxmx/panel/UIGrid_xxmx UIGrid
xxmx/panel UIPanel
!xxmx/tishi UILabel
";

	/// <summary>Unity's part for the day picker: its inspector array of seven labels.</summary>
	static void LoadLaundry()
	{
		// Player.Load returns the loaded roots. The order page root is picked by its unquoted
		// name, and the day picker is found under it with Transform.Find.
		var days = Player.Load(Laundry).Single(g => g.name == "UI Root_xyxx_ordersure").transform.Find("day_time/Scroll View_day");
		// The labels are taken in order from day1 to day7, so lab7[0] is day1. The array is filled
		// before RunUntilIdle, so it is already in place when the scene's pending work runs.
		days.GetComponent<jiazai_riqi>().lab7 = Enumerable.Range(1, 7).Select(i => days.Find("Grid_day/day" + i + "/Label").GetComponent<UILabel>()).ToArray();
		Player.RunUntilIdle();
	}

	[Fact]
	public void EX1_ANewUserSendsAParcelAndSeesItInTheSentList()
	{
		StartServer();
		WritePerson("xiaoming", "pw123456", "河南省", "许昌市", "魏都区");
		Load(Parcels);
		Player.RunUntilIdle();
		Click("zhujiemian/Button_kuaidi");
		// The seeded xiaoming has no parcels yet, so the list shows only the 暂无信息 hint.
		Assert.Equal("暂无信息", Text("kd/tishi"));

		Click("kd/Button_jijian");
		// A fresh send page starts at weight 0.5 with the prepaid choice 寄付现结.
		Assert.Equal(("添加信息", "0.5", "寄付现结"), (Text("jj/xinxi"), Get<UIInput>("jj/zhongliang").value, Get<tijiao_kuaidi>("jj/Button_tijiao").jijianfangshi));
		Click("jj/Button_tianjia");
		Assert.Equal("请选择地区", Text("xq/diqu"));
		// The picker's province list belongs to the region choice; here it opens offline and comes back.
		Player.Offline = true;
		Click("xq/Button_xuanqu");
		Player.Offline = false;
		// Opening the picker from the parcel detail page leaves the marker kuaidi in both
		// sheng_shi and fanhui_xuanze.
		Assert.Equal(("kuaidi", "kuaidi"), (Get<sheng_shi>("sheng/dao_xuanshi").panduan_tiaozhuan, Get<fanhui_xuanze>("sheng/sheng_return").panduanzifu));
		Click("sheng/sheng_return");
		ChooseRegion("河南省", "郑州市", "金水区");
		Go("xq/Button_xuanqu").SendMessage("gengxinxianshi");
		Assert.Equal("河南省,郑州市,金水区", Text("xq/diqu"));
		foreach (var (f, v) in new[] { ("j_name", "小明"), ("j_phone", "13800000001"), ("j_address", "文峰路1号"), ("s_name", "小红"), ("s_phone", "13800000002"), ("s_address", "花园路8号") })
			Type("xq/" + f, v);
		Click("xq/Button_wancheng");
		Assert.Equal(("河南省,郑州市,金水区", "文峰路1号"), (Text("jj/xinxi"), Text("jj/xiangqing")));
		// Completing the detail page writes the contact fields back into city_tranform.xml next to
		// the region, and the send page now shows the region and the sender's address.
		Assert.Contains("<s_address>花园路8号</s_address>", File.ReadAllText(Path.Combine(data, "city_tranform.xml")));

		// The weight moves in steps of 0.5: 0.5 + 3 × 0.5 − 0.5 = 1.5.
		foreach (var b in new[] { "jia", "jia", "jia", "jian" }) Click("jj/Button_" + b);
		Assert.Equal("1.5", Get<UIInput>("jj/zhongliang").value);
		Click("jj/Button_daofu");
		Assert.Equal(Color.red, LabelColor("jj/Button_daofu/Label"));
		Type("jj/wupin", "书");
		Type("jj/beizhu", "轻放");
		Click("jj/Button_tijiao");
		// Cancelling the confirmation only hides it. The second submit opens it again.
		Click("jj/queren/Button_quxiao");
		Assert.Null(GameObject.Find("jj/queren"));
		Click("jj/Button_tijiao");
		Click("jj/queren/Button_queding");

		// Exactly one express row is saved for xiaoming. It holds price 10 for weight 1.5, the
		// same price the price page gives for 1.5 in EX3.
		var sent = store.Table("express").Single(r => (string)r["用户名"] == "xiaoming");
		Assert.Equal(("10", "1.5", "到付", "书", "小明", "123456"), ((string)sent["价格"], (string)sent["重量"], (string)sent["付款方式"], (string)sent["物品"], (string)sent["寄件人"], (string)sent["签封号"]));
		Assert.Null(GameObject.Find("jj"));
		// After sending, the send page is closed and the sent list holds the new parcel, unclaimed
		// and shown in red.
		Assert.Equal(new[] { "未领件 郑州市/金水区/花园路8号" }, Rows("UIGrid_kd"));
		Assert.Equal(("签封号：123456", Color.red), (Text("item1/didanhao"), LabelColor("item1/zt")));
		NoErrors();
	}

	[Fact]
	public void EX1_TheFormIsCheckedBeforeItIsSent()
	{
		StartServer();
		Load(Parcels);
		Player.RunUntilIdle();
		Click("zhujiemian/Button_kuaidi");
		// No WritePerson call is made, so no one is logged in. Both the list and the send button
		// answer with login hints.
		Assert.Equal("请先注册或登录", Text("kd/tishi"));
		Click("kd/Button_jijian");
		Assert.Equal("请先到个人中心注册或登录", Text("kd/dlts"));

		var person = Get<Person_Msg>("panduandenglu");
		(person.shifoudenglu, person.username) = (true, "xiaoming");
		Click("kd/Button_jijian");
		Click("jj/Button_tijiao");
		// The sender check comes first. The detail page then checks the region before it checks
		// the six fields, and a single filled name is still rejected.
		Assert.Equal("请添加寄件人信息", Text("jj/tishi"));
		Click("jj/Button_tianjia");
		Click("xq/Button_wancheng");
		Assert.Equal("您还没有选择地区", Text("xq/tishi"));
		ChooseRegion("河南省", "许昌市", "魏都区");
		Go("xq/Button_xuanqu").SendMessage("gengxinxianshi");
		Type("xq/j_name", "小明");
		Click("xq/Button_wancheng");
		Assert.Equal("您还有未填写的信息", Text("xq/tishi"));
		foreach (var f in new[] { "j_phone", "j_address", "s_name", "s_phone", "s_address" }) Type("xq/" + f, "x");
		Click("xq/Button_wancheng");
		Click("jj/Button_tijiao");
		Assert.Equal("请填写寄托物名称", Text("jj/tishi"));
		// A missing item name is rejected before the confirmation opens.
		Assert.Null(GameObject.Find("jj/queren"));

		Type("jj/wupin", "书");
		Type("jj/zhongliang", "");
		Click("jj/Button_tijiao");
		// An empty weight passes the first submit and opens the confirmation. It is rejected only
		// when 确定 is pressed.
		Click("jj/queren/Button_queding");
		Assert.Equal("请填写正确的重量", Text("jj/tishi"));
		Type("jj/zhongliang", "1");
		Click("jj/Button_tijiao");
		Player.Offline = true;
		// Going offline at confirm shows the network hint and leaves the submit collider enabled
		// for another try. No express row is written.
		Click("jj/queren/Button_queding");
		Assert.Equal("网络不给力，请检查网络", Text("jj/tishi"));
		Assert.True(Get<BoxCollider>("jj/Button_tijiao").enabled);
		Assert.DoesNotContain(store.Table("express"), r => (string)r["用户名"] == "xiaoming");
		Click("jj/Button_fanhui");
		Assert.Null(GameObject.Find("jj"));
		Go("kd");
		NoErrors();
	}

	[Fact]
	public void EX2_SentParcelsAllSignedUnsignedAndAfterADelete()
	{
		StartServer();
		WritePerson("demo_user", "demo123", "河南省", "许昌市", "魏都区");
		Load(Parcels);
		Player.RunUntilIdle();
		Click("zhujiemian/Button_kuaidi");
		// demo_user is seeded with three parcels, listed in this order. The unclaimed one (item2)
		// is the row shown in red.
		Assert.Equal(new[] { "运送中 郑州市/二七区/大学路3号", "未领件 许昌市/建安区/新元大道6号", "已签收 郑州市/金水区/花园路8号" }, Rows("UIGrid_kd"));
		Assert.Equal(Color.red, LabelColor("item2/zt"));

		Click("kd/title");
		Click("kd/title/xiala/Button_yiqian");
		// Choosing 已签收 sets the title text and gives the yiji sprite the name yiqian.
		Assert.Equal(("已签收", "yiqian"), (Text("jichu_xianshi"), Get<diji_wojichude>("kd/wojichu_Button").yiji.spriteName));
		Assert.Equal(new[] { "已签收 郑州市/金水区/花园路8号" }, Rows("UIGrid_kd"));
		Click("kd/title");
		Click("kd/title/xiala/Button_weiqian");
		// 未签 keeps the two parcels that are not 已签收: the 运送中 one and the 未领件 one.
		Assert.Equal(2, Rows("UIGrid_kd").Length);

		// After kd/ceshi is clicked, the 运送中 parcel is gone, as the refreshed 全部 list shows.
		// Choosing a filter also closes the dropdown.
		Click("kd/ceshi");
		Click("kd/title");
		Click("kd/title/xiala/Button_quanbu");
		Assert.Equal(("全部", null), (Text("jichu_xianshi"), GameObject.Find("kd/title/xiala")));
		Assert.Equal(new[] { "未领件 许昌市/建安区/新元大道6号", "已签收 郑州市/金水区/花园路8号" }, Rows("UIGrid_kd"));

		Player.Offline = true;
		// Reloading the list while offline shows 请检查网络 in the list hint.
		Click("kd/wojichu_Button");
		Assert.Equal("请检查网络", Text("kd/tishi"));
		NoErrors();
	}

	[Fact]
	public void EX3_PriceByWeightAndTheReminderPage()
	{
		// StartServer is not called here, yet the price answers below still come back.
		Load(Parcels);
		Player.RunUntilIdle();
		Click("zhujiemian/Button_kuaidi");
		Click("kd/Button_chajia");
		// Opening the price page hides the sent list.
		Assert.Null(GameObject.Find("kd/list"));
		Player.Frame();
		// After one frame with an empty weight, the query button's collider is disabled.
		Assert.False(Get<BoxCollider>("kd/chajia/Button_chaxun").enabled);

		Type("kd/chajia/zhongliang", "3");
		Player.Frame();
		Click("kd/chajia/Button_chaxun");
		// The result keeps exact line breaks, with \r\n before the first line and \n\r between the
		// two lines. A weight of 3 gives 13 for both payment ways.
		Assert.Equal("\r\n寄付：人民币13\n\r到付：人民币13", Text("kd/chajia/jieguo/Label"));

		Type("kd/chajia/zhongliang", "1.5");
		Player.Frame();
		Click("kd/chajia/Button_chaxun");
		Assert.Equal("\r\n寄付：人民币10\n\r到付：人民币10", Text("kd/chajia/jieguo/Label"));
		Type("kd/chajia/zhongliang", "1.5.");
		Player.Frame();
		// "1.5." is not a number, so the button refuses the click and its default colour turns
		// grey.
		Assert.False(Player.Click(Go("kd/chajia/Button_chaxun")));
		Assert.Equal(Color.grey, Get<UIButton>("kd/chajia/Button_chaxun").defaultColor);
		Type("kd/chajia/zhongliang", "100000");
		Player.Frame();
		Click("kd/chajia/Button_chaxun");
		// A weight of 100000 is outside what the query supports: the hint is shown and the result
		// label is cleared.
		Assert.Equal(("暂不支持该查询", ""), (Text("kd/chajia/jieguo/tishi"), Text("kd/chajia/jieguo/Label")));

		Click("kd/Button_tixing");
		// The reminder page opens with its panel clipped at (0, -53) and the courier home hidden.
		Assert.Equal(new Vector2(0, -53), Get<UIPanel>("kdtx/panel").clipOffset);
		Assert.Null(GameObject.Find("kd"));
		NoErrors();
	}

	static string[] Items(string grid, string label = "price")
	{
		var t = Go(grid).transform;
		// Gives one string per grid child, the name label then the chosen label. This is price for
		// the basket, but price_now, zongjia or other labels elsewhere.
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).Select(n => Text(n + "/name") + " " + Text(n + "/" + label)).ToArray();
	}

	/// <summary>
	/// Click and GameObject.Find take plain names, so the opening quote used in the scene text is
	/// trimmed off.
	/// </summary>
	static readonly string Xp = X.Trim('"'), Op = O.Trim('"');

	/// <summary>From the community page into the laundry list with one shirt washed twice and one suit
	/// dry-cleaned, on to the order page.</summary>
	static void FillBasketAndGoToOrder()
	{
		// Two shirts at 8 and one suit at 25 give 2 × 8 + 25 = 41 for 3 pieces. These are the
		// figures the LA2 facts expect on the order page.
		Click("shequ/Button_xiyi");
		Click("水洗1/Button_zengjia");
		Click("水洗1/Button_zengjia");
		// The suit is listed under dry cleaning, so that tab is opened before its item is added.
		Click(Xp + "/Button_gx");
		Click("干洗1/Button_zengjia");
		Click(Xp + "/Button_xuanhao");
	}

	static void ChoosePickupTime()
	{
		// Picks the second day and the first slot, 9:00-11:00, then confirms. Only the time label
		// is checked afterwards.
		Click(Op + "/Button_time");
		Click("day2");
		Click("time1");
		Click(Op + "/day_time/done");
	}

	[Fact]
	public void LA1_ItemsByClassGoIntoTheBasket()
	{
		StartServer();
		WritePerson("xiaoming", "pw123456", "河南省", "许昌市", "魏都区");
		LoadLaundry();
		Click("shequ/Button_xiyi");
		Assert.Null(GameObject.Find("shequ"));
		// List rows show the current price, and 原价 holds the original price.
		Assert.Equal(new[] { "衬衫 现价￥ 8", "西裤 现价￥ 10" }, Items("UIGrid_sx", "price_now"));
		Assert.Equal("原价￥ 10", Text("水洗1/price_yuan"));
		foreach (var (tab, first) in new[] { ("gx", "西装"), ("xj", "皮鞋护理"), ("ph", "运动鞋") })
		{
			Click(Xp + "/Button_" + tab);
			// Each of the other tabs lists two items, and its arrow sprite becomes shangla once
			// the tab is opened.
			Assert.Equal((2, first, "shangla"), (Go("UIGrid_" + tab).transform.childCount, Text(Go("UIGrid_" + tab).transform.GetChild(0).name + "/name"), Get<UISprite>(Xp + "/Button_" + tab + "/jt").spriteName));
		}

		Click("水洗1/Button_zengjia");
		Click("水洗1/Button_zengjia");
		Click("干洗1/Button_zengjia");
		Click("水洗1/jianshao");
		// Adding two shirts and one suit, then removing one shirt, leaves 1 shirt and 2 pieces in
		// total: 8 + 25 = 33.
		Assert.Equal(("1", "2", "33", "份  ￥"), (Text("水洗1/shuliang"), Text("z_fs"), Text("z_zj"), Text("z_fh")));

		Click(Xp + "/Button_gwl");
		Assert.Equal(new[] { "衬衫 ￥ 8", "西装 ￥ 25" }, Items("UIGrid_gwl"));
		Click("item1/Button_zengjia");
		// Adding in the basket also updates the list row: 2 shirts, 3 pieces, 2 × 8 + 25 = 41.
		Assert.Equal(("2", "2", "3", "41"), (Text("item1/shuliang"), Text("水洗1/shuliang"), Text("z_fs"), Text("z_zj")));
		Click("item2/jianshao");
		Assert.Equal(new[] { "衬衫 ￥ 8" }, Items("UIGrid_gwl"));
		// Removing the only suit drops its basket row, sets the list item's count to 0 and hides
		// its minus button.
		Assert.Equal(0, Get<xyx_to_sure>("干洗1/dg_nr").count);
		Assert.Null(GameObject.Find("干洗1/jianshao"));
		Click(G.Trim('"') + "/Button_guanbi");
		Assert.Null(GameObject.Find("Window Panel_gwl"));
		Click(Xp + "/Button_fanhui");
		Go("shequ");
		NoErrors();
	}

	[Fact]
	public void LA2_ANewUserOrdersLaundryCashOnDeliveryAndSeesItInMyOrders()
	{
		StartServer();
		WritePerson("xiaoming", "pw123456", "河南省", "许昌市", "魏都区");
		LoadLaundry();
		FillBasketAndGoToOrder();
		Assert.Null(GameObject.Find(Xp));
		// dd_count carries the piece count, 3, to the submit button along with the 41 total.
		Assert.Equal(("41", 3), (Text(Op + "/jiage/price"), Get<tijiao_xx_order>("tijiao_Button").dd_count));
		Click(Op + "/Button_time");
		Assert.All(Enumerable.Range(1, 7), i => Assert.Matches("^周.+月.+日$", Text("day" + i + "/Label")));
		Click("day2");
		Click("time1");
		// The chosen day's label turns black and the other days are gray.
		Assert.Equal((Color.black, Color.gray), (Get<UILabel>("day2/Label").color, Get<UILabel>("day1/Label").color));
		Click(Op + "/day_time/done");
		var time = Text(Op + "/time");
		Assert.EndsWith(" 9:00-11:00", time);
		Get<UIInput>(Op + "/address").value = "文峰路1号 3单元";
		Get<UIInput>(Op + "/tel").value = "13800000001";
		Click(Op + "/Button_hdfk");
		Click(Op + "/tijiao_Button");
		Go("ok");
		Assert.Null(GameObject.Find(Op));
		// The address and phone are kept in xyxx.xml in the data folder.
		var saved = File.ReadAllText(Path.Combine(data, "xyxx.xml"));
		Assert.Contains("<address>文峰路1号 3单元</address>", saved);
		Assert.Contains("<tel>13800000001</tel>", saved);

		var order = store.Table("wash_orders").Single(r => r["用户名"].ToString() == "xiaoming");
		// The stored city matches the seeded login's 许昌市, and the pickup time is stored exactly as
		// the time label reads.
		Assert.Equal(("许昌市", "文峰路1号 3单元", "货到付款", "41", time), (order["城市"].ToString(), order["地址"].ToString(), order["支付状态"].ToString(), order["总额"].ToString(), order["取件时间"].ToString()));
		Click("grzx/Button_xxdd");
		// A new order shows nothing after 签封号：.
		Assert.Equal(new[] { "签封号： 总价￥：41" }, Items("UIGrid_xyx", "zongjia"));
		Assert.Equal(("货到付款", "商品总数:3"), (Text("item1/zhuangtai"), Text("item1/count")));
		Click("item1");
		Assert.Equal(new[] { "衬衫 单价￥：8  x2", "西装 单价￥：25  x1" }, Items("UIGrid_xxmx"));
		NoErrors();
	}

	[Fact]
	public void LA2_WeChatPayAndAlipayStopAtBillingUnpaid()
	{
		StartServer();
		WritePerson("xiaoming", "pw123456", "河南省", "许昌市", "魏都区");
		LoadLaundry();
		FillBasketAndGoToOrder();
		ChoosePickupTime();
		Get<UIInput>(Op + "/address").value = "文峰路1号";
		Get<UIInput>(Op + "/tel").value = "13800000001";
		// Each pass picks a different payment and submits. The ok page never appears and the order
		// page stays open, so the second pass starts from the same page.
		foreach (var (button, pay) in new[] { ("Button_zfb", "aliPay"), ("Button_wx", "wxPay") })
		{
			Click(Op + "/" + button);
			Click(Op + "/tijiao_Button");
			Assert.StartsWith(pay + "(", AndroidActivity.LastPayment);
			Assert.Null(GameObject.Find("ok"));
			Go(Op);
		}
		var orders = store.Table("wash_orders").Where(r => r["用户名"].ToString() == "xiaoming").ToList();
		Assert.Equal(new[] { "未付款", "未付款" }, orders.Select(r => r["支付状态"].ToString()));
		// Both orders stay 未付款. Order numbers are 15 characters long, and the last payment call
		// contains the second order's number.
		Assert.Equal(15, orders[0]["订单号"].ToString().Length);
		Assert.Contains(orders[1]["订单号"].ToString(), AndroidActivity.LastPayment);
		NoErrors();
	}

	[Fact]
	public void LA2_TheOrderIsCheckedBeforeItIsSent()
	{
		StartServer();
		WritePerson("xiaoming", "pw123456", "河南省", "许昌市", "魏都区");
		LoadLaundry();
		FillBasketAndGoToOrder();
		var tishi = Op + "/tishi";
		Click(Op + "/tijiao_Button");
		// The checks run in this order: pickup time, address present, address length, phone,
		// payment.
		Assert.Equal("请选择取件时间", Text(tishi));
		Click(Op + "/Button_time");
		Click(Op + "/day_time/done");
		// Confirming without choosing a day and a slot shows the picker's own hint. Cancelling
		// closes the picker.
		Go(Op + "/day_time/tishi");
		Click(Op + "/day_time/quxiao");
		Assert.Null(GameObject.Find(Op + "/day_time"));
		ChoosePickupTime();

		// The 61-character address is over the 30-character limit that the message states.
		foreach (var (address, tel, pay, said) in new[] { ("", "", "", "请填写地址"), (new string('路', 61), "", "", "地址长度应小于30字"),
			("文峰路1号", "12345", "", "请填写正确的联系方式"), ("文峰路1号", "13800000001", "", "请选择支付方式") })
		{
			Get<UIInput>(Op + "/address").value = address;
			Get<UIInput>(Op + "/tel").value = tel;
			Click(Op + "/tijiao_Button");
			Assert.Equal(said, Text(tishi));
		}
		Click(Op + "/Button_hdfk");
		Player.Offline = true;
		Click(Op + "/tijiao_Button");
		Assert.Equal("网络错误，请检查网络", Text(tishi));
		// Going offline at submit keeps the collider enabled and writes no wash_orders row.
		Assert.True(Get<BoxCollider>(Op + "/tijiao_Button").enabled);
		Assert.DoesNotContain(store.Table("wash_orders"), r => r["用户名"].ToString() == "xiaoming");

		// These references are taken before the return click so they can still be read after the
		// order page closes. Returning clears both the time label and the address input.
		var (time, input) = (Get<UILabel>(Op + "/time"), Get<UIInput>(Op + "/address"));
		Click(Op + "/Button_return");
		Assert.Equal(("请选择取件时间", ""), (time.text, input.value));
		Go(Xp);
		NoErrors();
	}

	[Fact]
	public void LA3_MyLaundryOrdersAndTheLinesOfOne()
	{
		StartServer();
		WritePerson("demo_user", "demo123", "河南省", "许昌市", "魏都区");
		LoadLaundry();
		Click("grzx/Button_xxdd");
		Assert.Null(GameObject.Find("grzx"));
		// demo_user is seeded with two laundry orders.
		Assert.Equal(new[] { "签封号：QF12 总价￥：25", "签封号：QF11 总价￥：26" }, Items("UIGrid_xyx", "zongjia"));
		Assert.Equal(("货到付款", "商品总数:3"), (Text("item2/zhuangtai"), Text("item2/count")));
		Click("item2");
		Assert.Null(GameObject.Find("xxdd"));
		// item2 is QF11, and its lines add up to its total: 2 × 8 + 10 = 26.
		Assert.Equal(new[] { "衬衫 单价￥：8  x2", "西裤 单价￥：10  x1" }, Items("UIGrid_xxmx"));
		NoErrors();
	}

	[Fact]
	public void LA3_LoggedOutNoOrdersAndNoNetwork()
	{
		StartServer();
		LoadLaundry();
		Click("grzx/Button_xxdd");
		Assert.Equal("请先登陆或注册", Text("grzx/tishi"));
		var person = Get<Person_Msg>("panduandenglu");
		(person.shifoudenglu, person.username) = (true, "xiaoming");
		Click("grzx/Button_xxdd");
		// The hand-set xiaoming has no laundry orders, so the list shows 暂无信息.
		Assert.Equal("暂无信息", Text("xxdd/tishi"));
		Player.Offline = true;
		Click("xxdd/Button_xyx");
		// Reloading while offline replaces that hint with 网络错误.
		Assert.Equal("网络错误", Text("xxdd/tishi"));
		NoErrors();
	}

	[Fact]
	public void LA1_LoggedOutAnEmptyRegionAndNoNetwork()
	{
		StartServer();
		// With a null username, the laundry button answers with the login hint. The seeded region
		// here is 河北省/石家庄市/长安区.
		WritePerson(null, "", "河北省", "石家庄市", "长安区");
		LoadLaundry();
		Click("shequ/Button_xiyi");
		Assert.Equal("请先到个人中心登陆或注册", Text("shequ/tishi"));
		var person = Get<Person_Msg>("panduandenglu");
		(person.shifoudenglu, person.username) = (true, "xiaoming");
		Click("shequ/Button_xiyi");
		// Logged in by hand, the list comes back empty: the hint is shown and the shirt grid has
		// no children.
		Assert.Equal(("暂无信息", 0), (Text(Xp + "/tishi"), Go("UIGrid_sx").transform.childCount));
		Player.Offline = true;
		Click(Xp + "/Button_gx");
		// Switching tabs while offline shows the list page's network hint.
		Assert.Equal("网络错误，请检查网路", Text(Xp + "/tishi"));
		NoErrors();
	}
}
