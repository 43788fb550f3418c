using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>The mall: categories, goods, shops, goods detail and reviews, cart, orders, favourites.</summary>
public class MallTests : JobTest
{
	const string Scene = @"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
# mall home: categories, subcategories, the featured good, search
home/Button_fl BoxCollider jiazai_fenlei jiazai_fenlei.grid=home/UIGrid_zl jiazai_fenlei.tishi=home/tishi jiazai_fenlei.gg=home/gg jiazai_fenlei.jiazai=home/loading
home/UIGrid_zl UIGrid
home/tishi UILabel
home/gg
!home/loading
home/jz_xxfl jz_spxxfl jz_spxxfl.tishi=home/tishi jz_spxxfl.gg=home/gg jz_spxxfl.xianshi1=home/gg/fl jz_spxxfl.jiazai=home/loading
home/gg/fl/sc_zl
home/xiaogg UITexture scxc_singlegood scxc_singlegood.si_good=home/xiaogg
home/ss_input UIInput
home/jzts
home/Button_ss BoxCollider sousuo_scsp sousuo_scsp.shuru=home/ss_input sousuo_scsp.sc_zhuye=home sousuo_scsp.wplist=list sousuo_scsp.xzpx=list/xzpx sousuo_scsp.jzts=home/jzts
dao_goodslist dao_goodslist dao_goodslist.shangcheng_zhuye=home dao_goodslist.goods_list=list
# goods list with its sort menu
!list
list/jz_goods jz_goodslist jz_goodslist.grid=list/UIGrid_goods jz_goodslist.tishi=list/tishi jz_goodslist.xzpx=list/xzpx
list/jzgd_goods jzgd_goodslist jzgd_goodslist.grid=list/UIGrid_goods
list/UIGrid_goods UIGrid
list/tishi UILabel
list/back BoxCollider goodslist_shangchengzhuye goodslist_shangchengzhuye.shangchengzhuye=home goodslist_shangchengzhuye.Goodslist=list
list/Button_px BoxCollider dakai_zhpaixu dakai_zhpaixu.scrow_view=list/xzpx
list/xzpx
list/xzpx/xl BoxCollider sc_xlyx sc_xlyx.xzpx=list/xzpx sc_xlyx.jz=list/jz_goods sc_xlyx.jzgd=list/jzgd_goods
list/xzpx/js BoxCollider sc_jgshengxu sc_jgshengxu.xzpx=list/xzpx sc_jgshengxu.jz=list/jz_goods sc_jgshengxu.jzgd=list/jzgd_goods
list/xzpx/jj BoxCollider sc_jgjx sc_jgjx.xzpx=list/xzpx sc_jgjx.jz=list/jz_goods sc_jgjx.jzgd=list/jzgd_goods
dao_goodsdetail goodslist_detail goodslist_detail.goodslist=list goodslist_detail.detaile_ye=detail
# goods detail and its reviews
!detail
detail/goodsdetail_show gwcxianshi gwcxianshi.name=detail/name gwcxianshi.price=detail/price gwcxianshi.ps_price=detail/ps gwcxianshi.tupian=detail/pic gwcxianshi.pingjianame=detail/plname gwcxianshi.pj_content=detail/plcontent gwcxianshi.time=detail/pltime gwcxianshi.chankanhuoobu=detail/more gwcxianshi.xsjianjie=detail/jianjie
detail/name UILabel
detail/price UILabel
detail/ps UILabel
detail/pic UITexture
detail/plname UILabel
detail/plcontent UILabel
detail/pltime UILabel
detail/jianjie UILabel
detail/more BoxCollider UILabel scgood_pingjia scgood_pingjia.gooddetail=detail scgood_pingjia.pinglun=pl scgood_pingjia.tishi=detail/more
!pl
pl/jz_pllist jiazai_pingjia jiazai_pingjia.grid=pl/view/UIGrid_scpjxq jiazai_pingjia.panel=pl/view jiazai_pingjia.tishi=pl/tishi jiazai_pingjia.jiazai=pl/loading
pl/view UIPanel
pl/view/UIGrid_scpjxq UIGrid
pl/tishi UILabel
pl/loading
pl/back BoxCollider pingluxiangqing_good pingluxiangqing_good.plxq_ye=pl pingluxiangqing_good.good_ye=detail
# mall shops and a shop's goods
zhuye/Button_mall BoxCollider dao_shangcheng dao_shangcheng.zhuye=zhuye dao_shangcheng.shangchengye=shops
!shops
shops/jzsc_shops sc_jzshop sc_jzshop.grid=shops/view/UIGrid_scshop sc_jzshop.tishi=shops/tishi sc_jzshop.loading=shops/loading sc_jzshop.scrow=shops/view
shops/jzgd_scshops jzgdsc_shops jzgdsc_shops.grid=shops/view/UIGrid_scshop
shops/view UIPanel
shops/view/UIGrid_scshop UIGrid
shops/tishi UILabel
shops/loading
shops/Sprite_sxl UISprite
shops/Button_jlzj BoxCollider scdj_julizuijin scdj_julizuijin.ziji=shops/Button_jlzj/Label scdj_julizuijin.xlux=shops/Button_xuanze/Label scdj_julizuijin.canshuo=shops/jzsc_shops scdj_julizuijin.fljz=shops/fljz scdj_julizuijin.flxz=shops/fljz
shops/Button_jlzj/Label UILabel
shops/Button_xuanze BoxCollider dianjisc_ihelpyou dianjisc_ihelpyou.ziji=shops/Button_xuanze/Label dianjisc_ihelpyou.xlux=shops/Button_jlzj/Label dianjisc_ihelpyou.canshuo=shops/jzsc_shops dianjisc_ihelpyou.flxz=shops/fljz
shops/Button_xuanze/Label UILabel
!shops/fljz
shops/fljz/Button_all BoxCollider scfl_jz scfl_jz.fljz=shops/fljz
shops/fljz/Button_sg BoxCollider scfl_jz scfl_jz.leixing=水果 scfl_jz.fljz=shops/fljz
shops/search UIInput
shops/Button_search BoxCollider dianji_jzscshop dianji_jzscshop.shuru=shops/search dianji_jzscshop.flxz=shops/fljz
to_shopgoods to_shopgoods to_shopgoods.shop_list=shops to_shopgoods.goods_list=shopgoods
!shopgoods
shopgoods/jzsc_goods jzsc_shopgoods jzsc_shopgoods.loading=shopgoods/loading jzsc_shopgoods.tishi=shopgoods/tishi jzsc_shopgoods.grid=shopgoods/view/UIGrid_scgoods jzsc_shopgoods.scrow=shopgoods/view
shopgoods/jzgd_scgoods jzgdscgoods jzgdscgoods.grid=shopgoods/view/UIGrid_scgoods
shopgoods/view UIPanel
shopgoods/view/UIGrid_scgoods UIGrid
shopgoods/tishi UILabel
shopgoods/loading
shopgoods/bottom/count UILabel
shopgoods/bottom/lab UILabel
shopgoods/bottom/price UILabel
shopgoods/Button_sc BoxCollider UISprite sc_shoucang sc_shoucang.scaixin=shopgoods/Button_sc sc_shoucang.ziji=shopgoods/Button_sc sc_shoucang.shop_id=shopgoods/jzsc_goods sc_shoucang.sc_tishi=shopgoods/sc_tishi sc_shoucang.scts_content=shopgoods/sc_tishi
!shopgoods/sc_tishi UILabel
to_goodsdetail dao_chanpinxiangqing dao_chanpinxiangqing.xiangqingye=detail dao_chanpinxiangqing.goods_list=shopgoods
";

	void Start(string scene = Scene)
	{
		StartServer();
		Load(scene);
		Player.RunUntilIdle();
	}

	/// <summary>Adds n copies of a seed row with new ids and titles (prefix + number) to a table.</summary>
	void More(string table, string key, string id, string title, int n, params (string k, string v)[] set)
	{
		var row = store.Table(table).First(r => (string)r[key] == id);
		for (int i = 1; i <= n; i++)
		{
			var c = row.DeepClone().AsObject();
			c[key] = id + "-" + i;
			c[title] = (string)row[title] + i.ToString("00");
			foreach (var (k, v) in set) c[k] = v;
			store.Table(table).Add(c);
		}
	}

	/// <summary>The labels of a list's rows, in order.</summary>
	static string[] Rows(string grid, string label)
	{
		var t = Go(grid).transform;
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).Find(label)).Where(l => l != null).Select(l => l.GetComponent<UILabel>().text).ToArray();
	}

	[Fact]
	public void MA1_CategoriesSubcategoriesAndTheFeaturedGood()
	{
		Start();
		Click("home/Button_fl");

		Assert.Equal(new[] { "食品", "日用" }, Rows("UIGrid_zl", "Label"));
		Assert.Equal(Color.red, Get<UISprite>("UIGrid_zl/item1/yred").color);
		Assert.Equal(new[] { "零食", "饮料" }, Rows("sc_zl", "Label"));
		Assert.Equal("零食", Get<scxc_singlegood>("home/xiaogg").flname);
		Assert.NotNull(Get<UITexture>("home/xiaogg").mainTexture);

		Click("UIGrid_zl/item2");
		Assert.Equal(Color.white, Get<UISprite>("UIGrid_zl/item1/yred").color);
		Assert.Equal(new[] { "洗护", "厨具" }, Rows("sc_zl", "Label"));
		Assert.Equal((2, 21), (Get<click_xxfl>("sc_zl/xxfl1").dflid, Get<click_xxfl>("sc_zl/xxfl1").xxfl_id));
		NoErrors();
	}

	[Fact]
	public void MA1_EmptyAndNoNetworkShowTheirHints()
	{
		Start();
		store.Table("goodstypes").Clear();
		Click("home/Button_fl");
		Assert.Equal("暂无信息", Text("home/tishi"));

		Player.Offline = true;
		Click("home/Button_fl");
		Assert.Equal("网络错误", Text("home/tishi"));
		Assert.False(Go("home").transform.Find("gg").gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void MA2_GoodsOfASubcategorySortedSearchedAndLoadMore()
	{
		Start();
		More("goods", "产品ID", "g2", "标题", 14, ("价格", "2"), ("已售", "1"));
		Click("home/Button_fl");
		Click("sc_zl/xxfl2");
		Assert.Null(GameObject.Find("home"));
		var names = Rows("UIGrid_goods", "name");
		Assert.Equal(15, names.Length);
		Assert.Equal(new[] { "可乐", "牛奶", "牛奶01" }, names.Take(3));
		Assert.Equal(("￥：3", "已售：300", "已售：0"), (Text("UIGrid_goods/item1/price"), Text("UIGrid_goods/item1/Label"), Text("UIGrid_goods/item2/Label")));
		Assert.NotNull(Get<UITexture>("UIGrid_goods/item1/pic").mainTexture);

		Click("UIGrid_goods/sj_jzgd");
		Assert.Equal(new[] { "牛奶14", "鲜榨果汁" }, Rows("UIGrid_goods", "name").Skip(15));
		Assert.Null(GameObject.Find("sj_jzgd"));

		Click("list/Button_px");
		Click("list/xzpx/jj");
		Assert.Equal("鲜榨果汁", Rows("UIGrid_goods", "name")[0]);
		Assert.False(Go("list").transform.Find("xzpx").gameObject.activeSelf);
		Click("list/Button_px");
		Click("list/xzpx/xl");
		Assert.Equal(new[] { "可乐", "鲜榨果汁" }, Rows("UIGrid_goods", "name").Take(2));
		Click("list/Button_px");
		Click("list/xzpx/js");
		Assert.Equal("￥：2", Text("UIGrid_goods/item1/price"));

		Click("list/back");
		Get<UIInput>("home/ss_input").value = " 坚果 ";
		Click("home/Button_ss");
		Assert.Equal(new[] { "坚果礼盒" }, Rows("UIGrid_goods", "name"));
		NoErrors();
	}

	[Fact]
	public void MA2_NothingFoundAndNoNetwork()
	{
		Start();
		Get<UIInput>("home/ss_input").value = "火星";
		Click("home/Button_ss");
		Assert.Equal("暂无信息", Text("list/tishi"));
		Assert.Empty(Rows("UIGrid_goods", "name"));

		Player.Offline = true;
		Click("list/Button_px");
		Click("list/xzpx/js");
		Assert.Equal("网络错误，请检查网络", Text("list/tishi"));
		NoErrors();
	}

	[Fact]
	public void MA3_ShopsByCategoryRecommendedNearestAndAShopsGoods()
	{
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", "34.03,113.83");
		Start();
		More("mallshops", "商家ID", "502", "店名", 15);
		More("goods", "产品ID", "g4", "标题", 12);
		Click("zhuye/Button_mall");
		var shops = Rows("UIGrid_scshop", "dianming");
		Assert.Equal(15, shops.Length);
		Assert.Equal(new[] { "惠民超市", "鲜果坊" }, shops.Take(2));
		Assert.Equal(("200米以内", "商家30元起送", "3公里以内", "商家0元起送"), (Text("UIGrid_scshop/item1/diqu"), Text("UIGrid_scshop/item1/hd"), Text("UIGrid_scshop/item2/diqu"), Text("UIGrid_scshop/item2/hd")));
		Assert.NotNull(Get<UITexture>("UIGrid_scshop/item1/UItex").mainTexture);
		Click("UIGrid_scshop/jzgd_shops");
		Assert.Equal(new[] { "鲜果坊14", "鲜果坊15" }, Rows("UIGrid_scshop", "dianming").Skip(15));

		Click("shops/Button_xuanze");
		Assert.Equal(new[] { "惠民超市" }, Rows("UIGrid_scshop", "dianming"));
		Click("shops/Button_jlzj");
		Click("shops/fljz/Button_sg");
		Assert.Equal(("水果", "鲜果坊"), (Text("shops/Button_jlzj/Label"), Rows("UIGrid_scshop", "dianming")[0]));
		Assert.Null(GameObject.Find("shops/fljz"));
		Get<UIInput>("shops/search").value = "惠民";
		Click("shops/Button_search");
		Assert.Equal(new[] { "惠民超市" }, Rows("UIGrid_scshop", "dianming"));

		Click("UIGrid_scshop/item1");
		Assert.Null(GameObject.Find("shops"));
		var goods = Rows("UIGrid_scgoods", "name");
		Assert.Equal(new[] { "可乐", "洗发水", "洗发水01" }, goods.Take(3));
		Assert.Equal(("￥：3", "已售：300"), (Text("UIGrid_scgoods/item1/price"), Text("UIGrid_scgoods/item1/Label")));
		Assert.NotNull(Get<UITexture>("UIGrid_scgoods/item1/pic").mainTexture);
		Click("UIGrid_scgoods/jzgd_shops");
		Assert.Equal(new[] { "薯片" }, Rows("UIGrid_scgoods", "name").Skip(15));
		Assert.Equal("mall_a", Get<jzsc_shopgoods>("shopgoods/jzsc_goods").shop_uname);
		NoErrors();
	}

	[Fact]
	public void MA3_NoShopNoGoodsAndNoNetwork()
	{
		Start();
		Click("zhuye/Button_mall");
		Get<UIInput>("shops/search").value = "火星";
		Click("shops/Button_search");
		Assert.Equal("暂无信息", Text("shops/tishi"));
		Player.Offline = true;
		Click("shops/Button_xuanze");
		Assert.Equal("网络错误", Text("shops/tishi"));

		Player.Offline = false;
		Click("shops/Button_xuanze");
		store.Table("goods").Clear();
		Click("UIGrid_scshop/item1");
		Assert.Equal("暂无信息", Text("shopgoods/tishi"));
		NoErrors();
	}

	[Fact]
	public void MA4_GoodsDetailWithItsNewestReviewAndAllReviews()
	{
		Start();
		Click("zhuye/Button_mall");
		Click("UIGrid_scshop/item1");
		Click("UIGrid_scgoods/item1");
		Assert.Null(GameObject.Find("shopgoods"));
		Assert.Equal(("可乐", "￥：3", "商家配送费￥：5", "demo_user", "不错"), (Text("detail/name"), Text("detail/price"), Text("detail/ps"), Text("detail/plname"), Text("detail/plcontent")));

		Get<UIInput>("home/ss_input").value = "薯片";
		Click("home/Button_ss");
		Click("UIGrid_goods/item1");
		Assert.Null(GameObject.Find("list"));
		Assert.Equal(("薯片", "￥：6.5", "商家配送费￥：5", "简介：原味薯片"), (Text("detail/name"), Text("detail/price"), Text("detail/ps"), Text("detail/jianjie")));
		Assert.NotNull(Get<UITexture>("detail/pic").mainTexture);
		Assert.Equal(("lily", "有点咸", "2026/5/3 9:30:00", "点击查看更多评论"), (Text("detail/plname"), Text("detail/plcontent"), Text("detail/pltime"), Text("detail/more")));

		Click("detail/more");
		Assert.Null(GameObject.Find("detail"));
		Assert.Equal(new[] { "lily", "demo_user" }, Rows("UIGrid_scpjxq", "name"));
		Assert.Equal(new[] { "★★★☆☆", "★★★★★" }, Rows("UIGrid_scpjxq", "dengji"));
		Assert.Equal(new[] { "有点咸", "很好吃" }, Rows("UIGrid_scpjxq", "content"));
		Click("pl/back");
		Assert.Equal("薯片", Text("detail/name"));
		Assert.Null(GameObject.Find("pl"));
		NoErrors();
	}

	[Fact]
	public void MA4_NoReviewsAndNoNetwork()
	{
		Start();
		Click("zhuye/Button_mall");
		Click("UIGrid_scshop/item1");
		Click("UIGrid_scgoods/item2");
		Assert.Equal(("洗发水", "暂无评论", ""), (Text("detail/name"), Text("detail/more"), Text("detail/plname")));
		Click("detail/more");
		Assert.Null(GameObject.Find("pl"));

		Get<UIInput>("home/ss_input").value = "可乐";
		Click("home/Button_ss");
		Click("UIGrid_goods/item1");
		Player.Offline = true;
		Click("detail/more");
		Assert.Equal("暂无评价", Text("pl/tishi"));
		Assert.Empty(Rows("UIGrid_scpjxq", "name"));
		NoErrors();
	}
}
