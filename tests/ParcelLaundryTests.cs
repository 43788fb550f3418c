using UnityEngine;
using Xunit;

public class ParcelLaundryTests : JobTest
{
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

	const string Tab = " fenleichakan_woji.xianshi=kd/title/xiala fenleichakan_woji.shangxia=kd/title/jiantou fenleichakan_woji.button_1=kd/title/xiala/Button_quanbu"
		+ " fenleichakan_woji.button_2=kd/title/xiala/Button_yiqian fenleichakan_woji.button_3=kd/title/xiala/Button_weiqian fenleichakan_woji.l_1=kd/title/xiala/Button_quanbu/Label"
		+ " fenleichakan_woji.l_2=kd/title/xiala/Button_yiqian/Label fenleichakan_woji.l_3=kd/title/xiala/Button_weiqian/Label";

	static void Type(string path, string value) { Get<UIInput>(path).value = value; }

	static string[] Rows(string grid)
	{
		var t = Go(grid).transform;
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).Select(n => Text(n + "/zt") + " " + Text(n + "/xinxi")).ToArray();
	}

	/// <summary>What the region choice leaves for the parcel form (dizuxunze_wancheng with "kuaidi").</summary>
	void ChooseRegion(string sheng, string shi, string xian)
	{
		File.WriteAllText(Path.Combine(data, "city_tranform.xml"), "<city_tranform><address_sheng>" + sheng + "</address_sheng><address_shi>" + shi
			+ "</address_shi><address_xian>" + xian + "</address_xian><j_name /><j_phone /><j_address /><s_name /><s_phone /><s_address /></city_tranform>");
	}

	[Fact]
	public void EX1_ANewUserSendsAParcelAndSeesItInTheSentList()
	{
		StartServer();
		WritePerson("xiaoming", "pw123456", "河南省", "许昌市", "魏都区");
		Load(Parcels);
		Player.RunUntilIdle();
		Click("zhujiemian/Button_kuaidi");
		Assert.Equal("暂无信息", Text("kd/tishi"));

		Click("kd/Button_jijian");
		Assert.Equal(("添加信息", "0.5", "寄付现结"), (Text("jj/xinxi"), Get<UIInput>("jj/zhongliang").value, Get<tijiao_kuaidi>("jj/Button_tijiao").jijianfangshi));
		Click("jj/Button_tianjia");
		Assert.Equal("请选择地区", Text("xq/diqu"));
		// The picker's province list belongs to the region choice; here it opens offline and comes back.
		Player.Offline = true;
		Click("xq/Button_xuanqu");
		Player.Offline = false;
		Assert.Equal(("kuaidi", "kuaidi"), (Get<sheng_shi>("sheng/dao_xuanshi").panduan_tiaozhuan, Get<fanhui_xuanze>("sheng/sheng_return").panduanzifu));
		Click("sheng/sheng_return");
		ChooseRegion("河南省", "郑州市", "金水区");
		Go("xq/Button_xuanqu").SendMessage("gengxinxianshi");
		Assert.Equal("河南省,郑州市,金水区", Text("xq/diqu"));
		foreach (var (f, v) in new[] { ("j_name", "小明"), ("j_phone", "13800000001"), ("j_address", "文峰路1号"), ("s_name", "小红"), ("s_phone", "13800000002"), ("s_address", "花园路8号") })
			Type("xq/" + f, v);
		Click("xq/Button_wancheng");
		Assert.Equal(("河南省,郑州市,金水区", "文峰路1号"), (Text("jj/xinxi"), Text("jj/xiangqing")));
		Assert.Contains("<s_address>花园路8号</s_address>", File.ReadAllText(Path.Combine(data, "city_tranform.xml")));

		foreach (var b in new[] { "jia", "jia", "jia", "jian" }) Click("jj/Button_" + b);
		Assert.Equal("1.5", Get<UIInput>("jj/zhongliang").value);
		Click("jj/Button_daofu");
		Assert.Equal(Color.red, Text2Color("jj/Button_daofu/Label"));
		Type("jj/wupin", "书");
		Type("jj/beizhu", "轻放");
		Click("jj/Button_tijiao");
		Click("jj/queren/Button_quxiao");
		Assert.Null(GameObject.Find("jj/queren"));
		Click("jj/Button_tijiao");
		Click("jj/queren/Button_queding");

		var sent = store.Table("express").Single(r => (string)r["用户名"] == "xiaoming");
		Assert.Equal(("10", "1.5", "到付", "书", "小明", "123456"), ((string)sent["价格"], (string)sent["重量"], (string)sent["付款方式"], (string)sent["物品"], (string)sent["寄件人"], (string)sent["签封号"]));
		Assert.Null(GameObject.Find("jj"));
		Assert.Equal(new[] { "未领件 郑州市/金水区/花园路8号" }, Rows("UIGrid_kd"));
		Assert.Equal(("签封号：123456", Color.red), (Text("item1/didanhao"), Text2Color("item1/zt")));
		NoErrors();
	}

	static Color Text2Color(string path) { return Get<UILabel>(path).color; }

	[Fact]
	public void EX1_TheFormIsCheckedBeforeItIsSent()
	{
		StartServer();
		Load(Parcels);
		Player.RunUntilIdle();
		Click("zhujiemian/Button_kuaidi");
		Assert.Equal("请先注册或登录", Text("kd/tishi"));
		Click("kd/Button_jijian");
		Assert.Equal("请先到个人中心注册或登录", Text("kd/dlts"));

		var person = Get<Person_Msg>("panduandenglu");
		(person.shifoudenglu, person.username) = (true, "xiaoming");
		Click("kd/Button_jijian");
		Click("jj/Button_tijiao");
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
		Assert.Null(GameObject.Find("jj/queren"));

		Type("jj/wupin", "书");
		Click("jj/Button_tijiao");
		Player.Offline = true;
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
		Assert.Equal(new[] { "运送中 郑州市/二七区/大学路3号", "未领件 许昌市/建安区/新元大道6号", "已签收 郑州市/金水区/花园路8号" }, Rows("UIGrid_kd"));
		Assert.Equal(Color.red, Text2Color("item2/zt"));

		Click("kd/title");
		Click("kd/title/xiala/Button_yiqian");
		Assert.Equal(("已签收", "yiqian"), (Text("jichu_xianshi"), Get<diji_wojichude>("kd/wojichu_Button").yiji.spriteName));
		Assert.Equal(new[] { "已签收 郑州市/金水区/花园路8号" }, Rows("UIGrid_kd"));
		Click("kd/title");
		Click("kd/title/xiala/Button_weiqian");
		Assert.Equal(2, Rows("UIGrid_kd").Length);

		Click("kd/ceshi");
		Click("kd/title");
		Click("kd/title/xiala/Button_quanbu");
		Assert.Equal(("全部", null), (Text("jichu_xianshi"), GameObject.Find("kd/title/xiala")));
		Assert.Equal(new[] { "未领件 许昌市/建安区/新元大道6号", "已签收 郑州市/金水区/花园路8号" }, Rows("UIGrid_kd"));

		Player.Offline = true;
		Click("kd/wojichu_Button");
		Assert.Equal("请检查网络", Text("kd/tishi"));
		NoErrors();
	}

	[Fact]
	public void EX3_PriceByWeightAndTheReminderPage()
	{
		Load(Parcels);
		Player.RunUntilIdle();
		Click("zhujiemian/Button_kuaidi");
		Click("kd/Button_chajia");
		Assert.Null(GameObject.Find("kd/list"));
		Player.Frame();
		Assert.False(Get<BoxCollider>("kd/chajia/Button_chaxun").enabled);

		Type("kd/chajia/zhongliang", "3");
		Player.Frame();
		Click("kd/chajia/Button_chaxun");
		Assert.Equal("\r\n寄付：人民币13\n\r到付：人民币13", Text("kd/chajia/jieguo/Label"));

		Type("kd/chajia/zhongliang", "1.5");
		Player.Frame();
		Assert.False(Player.Click(Go("kd/chajia/Button_chaxun")));
		Assert.Equal(Color.grey, Get<UIButton>("kd/chajia/Button_chaxun").defaultColor);
		Type("kd/chajia/zhongliang", "100000");
		Player.Frame();
		Click("kd/chajia/Button_chaxun");
		Assert.Equal(("暂不支持该查询", ""), (Text("kd/chajia/jieguo/tishi"), Text("kd/chajia/jieguo/Label")));

		Click("kd/Button_tixing");
		Assert.Equal(new Vector2(0, -53), Get<UIPanel>("kdtx/panel").clipOffset);
		Assert.Null(GameObject.Find("kd"));
		NoErrors();
	}
}
