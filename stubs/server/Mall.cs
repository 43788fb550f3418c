// Stand-in backend, mall: categories, goods and mall shops (GoodsList answers goods rows or shop
// rows by the fields its caller sends), goods reviews, orders and their lines.
using System.Globalization;
using System.Text.Json.Nodes;

public static partial class Api
{
	static JsonObject Shop(Store s, string user) { return s.Table("mallshops").FirstOrDefault(r => (string)r["商家用户名"] == user); }

	static JsonObject Good(Store s, string id) { return s.Table("goods").FirstOrDefault(r => (string)r["产品ID"] == id); }

	[Op("GoodsType")]
	static string GoodsType(Form f, Store s)
	{
		return List("MerList", s.Table("goodstypes").GroupBy(r => (string)r["类型ID"]).Select(g => Pick(g.First(), "类型名称", "类型ID")));
	}

	[Op("GoodsTypeList")]
	static string GoodsTypeList(Form f, Store s)
	{
		return List("MerList", s.Table("goodstypes").Where(r => (string)r["类型ID"] == f["Lid"]).Select(r => Pick(r, "分类名称", "类型ID", "分类ID")));
	}

	/// <summary>Shop search (Field=店名, with Isrem and the position y/x) or goods search, in the region sent.</summary>
	[Op("GoodsList")]
	static string GoodsList(Form f, Store s)
	{
		var search = f["Search"];
		if (f["Field"] == "店名")
		{
			var shops = s.Table("mallshops").Where(r => InRegion(r, f) && (f["Isrem"] != "是" || (string)r["推荐"] == "是")
				&& (search.Length == 0 || (string)r["分类"] == search || ((string)r["店名"]).Contains(search)));
			return List("MerList", Page(shops, f).Select(r =>
			{
				var o = Pick(r, "店名", "详细地址", "起送价格", "商家用户名", "配送费", "手机", "商家ID");
				o["商家图片"] = (string)r["图片"];
				o["desum"] = Km(r, f["y"], f["x"]).ToString("0.###", CultureInfo.InvariantCulture);
				return o;
			}));
		}
		var types = s.Table("goodstypes").Where(t => (string)t["分类名称"] == search).Select(t => (string)t["分类ID"]).ToList();
		var goods = s.Table("goods").Where(r => InRegion(Shop(s, (string)r["商家用户名"]), f)
			&& (search.Length == 0 || types.Contains((string)r["分类ID"]) || ((string)r["标题"]).Contains(search)));
		return List("MerList", Page(goods, f).Select(r =>
		{
			var o = Pick(r, "价格", "标题", "已售", "产品ID", "商家用户名", "分类ID", "图片", "消费提醒", "简介");
			o["配送费"] = (string)Shop(s, (string)r["商家用户名"])["配送费"];
			return o;
		}));
	}

	[Op("ShopGoodsDetail")]
	static string ShopGoodsDetail(Form f, Store s)
	{
		var goods = s.Table("goods").Where(r => (string)r["商家用户名"] == f["Uid"]);
		return List("MerMsg", Page(goods, f).Select(r => Pick(r, "价格", "标题", "已售", "产品ID", "商家用户名", "图片", "消费提醒", "简介")));
	}

	[Op("GoodsComment")]
	static string GoodsComment(Form f, Store s)
	{
		var rows = s.Table("goodscomments").Where(r => (string)r["产品ID"] == f["GoodsId"]);
		return List("MerMsg", Page(rows, f).Select(r => Pick(r, "用户名", "分数", "内容", "评论时间")));
	}

	[Op("addgoodscomment")]
	static string AddGoodsComment(Form f, Store s)
	{
		int fs = f.Int("fs", 0);
		if (f["Uid"].Trim().Length == 0 || Good(s, f["Pid"]) == null || fs < 1 || fs > 5) return Fail();
		s.Table("goodscomments").Add(new JsonObject
		{
			["评论ID"] = s.NewId(), ["产品ID"] = f["Pid"], ["用户名"] = f["Uid"], ["分数"] = fs.ToString(CultureInfo.InvariantCulture),
			["内容"] = f["countent"], ["评论时间"] = DateTime.Now.ToString("yyyy/M/d H:mm:ss", CultureInfo.InvariantCulture)
		});
		return Ok();
	}

	/// <summary>Stores the order of the Josn text (cart or buy-now shape); the shop comes from the top
	/// level or from the lines, lines without a good (the delivery fee) are left out. New orders are not
	/// delivered yet and have no seal number.</summary>
	[Op("ShopOrderDown")]
	static string ShopOrderDown(Form f, Store s)
	{
		JsonObject j;
		try { j = JsonNode.Parse(f["Josn"]) as JsonObject; } catch (System.Text.Json.JsonException) { return Fail(); }
		var lines = (j?["OrderList"] as JsonArray)?.Where(l => !string.IsNullOrEmpty(l?["产品ID"]?.ToString())).ToList();
		if (lines == null || lines.Count == 0 || string.IsNullOrWhiteSpace(j["用户名"]?.ToString())) return Fail();
		var order = new JsonObject
		{
			["订单ID"] = s.NewId(), ["订单号"] = j["订单号"]?.ToString() ?? "", ["用户名"] = j["用户名"].ToString(),
			["商家用户名"] = (j["商家用户名"] ?? lines[0]["商家用户名"])?.ToString() ?? "", ["支付状态"] = j["支付状态"]?.ToString() ?? "货到付款",
			["订单总价"] = j["订单总价"]?.ToString() ?? "0", ["状态"] = "未配送", ["签封号"] = "",
			["地址"] = j["地址"]?.ToString() ?? "", ["电话"] = j["电话"]?.ToString() ?? "", ["备注"] = j["备注"]?.ToString() ?? "",
			["OrderList"] = new JsonArray(lines.Select(l => (JsonNode)new JsonObject
			{
				["产品ID"] = l["产品ID"]?.ToString() ?? "", ["数量"] = l["数量"]?.ToString() ?? "0", ["单价"] = l["单价"]?.ToString() ?? "0"
			}).ToArray())
		};
		s.Table("mall_orders").Add(order);
		return Ok();
	}

	/// <summary>The user's orders in the state sent; orders left unpaid at WeChat Pay / Alipay are not listed.</summary>
	[Op("ShopOrderList")]
	static string ShopOrderList(Form f, Store s)
	{
		var orders = s.Table("mall_orders").Where(r => (string)r["用户名"] == f["Uid"] && Matches(r, "状态", f["Status"]) && (string)r["支付状态"] != "未付款");
		return List("MerMsg", Page(orders, f).Select(r =>
		{
			var o = Pick(r, "签封号", "订单总价", "订单号");
			o["店名"] = (string)Shop(s, (string)r["商家用户名"])?["店名"] ?? "";
			return o;
		}));
	}

	static IEnumerable<JsonObject> Lines(Store s, JsonObject order)
	{
		return order["OrderList"].AsArray().Select(l => new JsonObject
		{
			["商品名称"] = (string)Good(s, (string)l["产品ID"])?["标题"] ?? "", ["数量"] = (string)l["数量"], ["单价"] = (string)l["单价"],
			["签封号"] = (string)order["签封号"], ["产品ID"] = (string)l["产品ID"]
		});
	}

	[Op("ShopDetailList")]
	static string ShopDetailList(Form f, Store s)
	{
		var order = s.Table("mall_orders").FirstOrDefault(r => (string)r["订单号"] == f["Gid"]);
		return order == null ? Fail() : List("MerList", Lines(s, order));
	}

	/// <summary>The lines of all the user's listed orders, newest order first; State "1" keeps the undelivered ones.</summary>
	[Op("ShopDetailList2")]
	static string ShopDetailList2(Form f, Store s)
	{
		var orders = s.Table("mall_orders").Where(r => (string)r["用户名"] == f["Uid"] && (string)r["支付状态"] != "未付款"
			&& (f["State"] != "1" || (string)r["状态"] == "未配送"));
		var lines = orders.OrderByDescending(r => int.Parse((string)r["订单ID"], CultureInfo.InvariantCulture)).SelectMany(r => Lines(s, r));
		return List("MerMsg", Page(lines, f).Select(l => Pick(l, "商品名称", "签封号")));
	}
}
