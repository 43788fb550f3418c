// Stand-in backend, takeout: shops ("merchants"), their dishes ("dishes"), dish reviews ("discussions"),
// a user's orders with their lines ("takeout_orders", lines under OrderList) and the order submission.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

static class Takeout
{
	static readonly string[] ShopKeys = { "店名", "商家简介", "是否配送", "配送费", "起送价格", "总售", "预计时间", "用户名", "图片", "手机", "全天营业", "商家ID", "县区" };
	static readonly string[] DishKeys = { "价格", "信息ID", "标题", "月售", "评价星等级", "简介", "图片" };

	/// <summary>Shops of the region sent whose category holds the keyword (a keyword with 全部 takes all).</summary>
	static IEnumerable<JsonObject> Shops(Form f, Store s)
	{
		var kw = f["KeyWord"];
		return s.Table("merchants").Where(r => Api.InRegion(r, f) && (kw.Length == 0 || kw.Contains("全部") || ((string)r["分类"]).Contains(kw)));
	}

	static double Num(string v) { return double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0; }

	/// <summary>Nearby shops, with desum: the distance in km from the position sent (y latitude, x longitude).</summary>
	[Op("MerList")]
	static string MerList(Form f, Store s)
	{
		return Api.List("MerList", Api.Page(Shops(f, s), f).Select(r =>
		{
			var row = Collect.Row(r, ShopKeys);
			row["desum"] = Math.Round(Api.Km(r, f["y"], f["x"]), 3).ToString(CultureInfo.InvariantCulture);
			return row;
		}));
	}

	/// <summary>Three of the region's shops picked at random (recommended, "help me choose"); the tiles show at most three.</summary>
	[Op("RanMerList")]
	static string RanMerList(Form f, Store s)
	{
		return Api.List("MerList", Shops(f, s).OrderBy(_ => Random.Shared.Next()).Take(3).Select(r => Collect.Row(r, ShopKeys)));
	}

	/// <summary>A shop's dishes (Uid: the shop's 用户名), each with the shop's name.</summary>
	[Op("MerMsg2")]
	static string MerMsg2(Form f, Store s)
	{
		var shop = s.Table("merchants").FirstOrDefault(r => (string)r["用户名"] == f["Uid"]);
		if (shop == null) return Api.List("MerMsg", new JsonObject[0]);
		var dishes = s.Table("dishes").Where(r => (string)r["用户名"] == f["Uid"] && Api.Matches(r, "TypeId", f["TypeId"]));
		return Api.List("MerMsg", Api.Page(dishes, f).Select(r =>
		{
			var row = Collect.Row(r, DishKeys);
			row["店名"] = (string)shop["店名"];
			return row;
		}));
	}

	/// <summary>How many dishes there are of type id: a plain number, not JSON.</summary>
	[Op("MesCount")]
	static string MesCount(Form f, Store s)
	{
		return s.Table("dishes").Count(r => Api.Matches(r, "TypeId", f["id"])).ToString(CultureInfo.InvariantCulture);
	}

	[Op("DiscussDetail")]
	static string DiscussDetail(Form f, Store s)
	{
		var mine = s.Table("discussions").Where(r => (string)r["信息ID"] == f["MesId"]);
		return Api.List("DiscussMsg", Api.Page(mine, f).Select(r => Collect.Row(r, new[] { "评价等级", "用户名", "评论时间", "内容" })));
	}

	static IEnumerable<(JsonObject order, JsonObject line)> Lines(Store s)
	{
		return s.Table("takeout_orders").SelectMany(o => o["OrderList"].AsArray().Select(l => (o, l.AsObject())));
	}

	/// <summary>A review of an order line (MesId: its 明细ID) goes to the line's dish, whose score becomes the mean grade.</summary>
	[Op("AddDiscuss")]
	static string AddDiscuss(Form f, Store s)
	{
		var line = Lines(s).Select(x => x.line).FirstOrDefault(l => (string)l["明细ID"] == f["MesId"]);
		int grade = f.Int("Grade", 0);
		if (line == null || grade < 1 || grade > 5 || f["Uid"].Length == 0) return Api.Fail();
		var dish = (string)line["信息ID"];
		s.Table("discussions").Add(new JsonObject { ["评论ID"] = s.NewId(), ["信息ID"] = dish, ["评价等级"] = grade.ToString(), ["用户名"] = f["Uid"],
			["评论时间"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["内容"] = f["Content"] });
		var grades = s.Table("discussions").Where(r => (string)r["信息ID"] == dish).Select(r => Num((string)r["评价等级"])).ToList();
		foreach (var d in s.Table("dishes").Where(r => (string)r["信息ID"] == dish))
			d["评价星等级"] = Math.Round(grades.Average(), 1).ToString(CultureInfo.InvariantCulture);
		return Api.Ok();
	}

	/// <summary>The user's orders in one state (Stic 1: on the way, 2: delivered); orders still unpaid are not listed.</summary>
	[Op("UserOrderlList")]
	static string UserOrderlList(Form f, Store s)
	{
		var mine = s.Table("takeout_orders").Where(o => (string)o["用户名"] == f["Uid"] && (string)o["状态"] == f["Stic"] && (string)o["支付状态"] != "未付款");
		return Api.List("MerList", Api.Page(mine, f).Select(o => Collect.Row(o, new[] { "商家店名", "签封号", "合计", "订单编号" })));
	}

	[Op("UserOrderDetailList")]
	static string UserOrderDetailList(Form f, Store s)
	{
		var order = s.Table("takeout_orders").FirstOrDefault(o => (string)o["订单编号"] == f["Gid"]);
		if (order == null) return Api.Fail();
		return Api.List("MerList", order["OrderList"].AsArray().Select(l => Collect.Row(l.AsObject(), new[] { "商品名称", "单价", "明细ID" })));
	}

	[Op("UserOrderDetailDDel")]
	static string UserOrderDetailDDel(Form f, Store s)
	{
		var hit = Lines(s).FirstOrDefault(x => (string)x.line["明细ID"] == f["DetailId"]);
		if (hit.line == null) return Api.Fail();
		hit.order["OrderList"].AsArray().Remove(hit.line);
		return Api.Ok();
	}

	/// <summary>A takeout order from the pay page (wm_order_input): Josn holds the order and its lines.
	/// It is on the way (状态 1) at once; paid online it stays 未付款 until the payment is confirmed.</summary>
	[Op("UserOrderDown")]
	static string UserOrderDown(Form f, Store s)
	{
		JsonObject o;
		try { o = JsonNode.Parse(f["Josn"]).AsObject(); }
		catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is ArgumentNullException) { return Api.Fail(); }
		var lines = o["OrderList"] as JsonArray;
		if (lines == null || lines.Count == 0 || ((string)o["用户名"] ?? "").Length == 0 || ((string)o["订单号"] ?? "").Length == 0) return Api.Fail();
		var shop = s.Table("merchants").FirstOrDefault(r => (string)r["商家ID"] == (string)o["商家ID"]);
		if (shop == null) return Api.Fail();
		s.Table("takeout_orders").Add(new JsonObject
		{
			["订单ID"] = s.NewId(), ["订单编号"] = (string)o["订单号"], ["用户名"] = (string)o["用户名"], ["商家ID"] = (string)shop["商家ID"],
			["商家店名"] = (string)shop["店名"], ["签封号"] = "", ["合计"] = o["订单总价"].ToString(), ["状态"] = "1",
			["支付状态"] = (string)o["支付状态"], ["地址"] = (string)o["地址"], ["电话"] = (string)o["电话"], ["下单时间"] = (string)o["下单时间"],
			["OrderList"] = new JsonArray(lines.Select(l => (JsonNode)new JsonObject
			{
				["明细ID"] = s.NewId(), ["信息ID"] = l["信息ID"].ToString(), ["商品名称"] = l["商品名称"].ToString(),
				["单价"] = l["单价"].ToString(), ["数量"] = l["数量"].ToString()
			}).ToArray())
		});
		return Api.Ok();
	}
}
