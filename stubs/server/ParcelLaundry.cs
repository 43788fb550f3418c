// Stand-in backend, parcels and laundry: a user's sent parcels (send, list by status, delete), the
// laundry items of a region by class, laundry orders as the app sends them (Josn) and their lines.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

static class ParcelLaundry
{
	/// <summary>Static "1" = not signed for yet, "2" = signed, else all.</summary>
	[Op("expresslist")]
	static string ExpressList(Form f, Store s)
	{
		var rows = s.Table("express").Where(r => (string)r["用户名"] == f["Uid"]
			&& (f["Static"] == "1" ? (string)r["快递状态"] != "已签收" : f["Static"] != "2" || (string)r["快递状态"] == "已签收"));
		return Api.List("MerList", Api.Page(rows, f).Select(r => Api.Pick(r, "签封号", "快递状态", "收件地市", "收件县区", "收件地址")));
	}

	/// <summary>Stores the parcel as it arrives; it waits to be picked up (未领件).</summary>
	[Op("addexpress")]
	static string AddExpress(Form f, Store s)
	{
		if (f["Uid"].Trim().Length == 0) return Api.Fail();
		s.Table("express").Add(new JsonObject
		{
			["快递ID"] = s.NewId(), ["用户名"] = f["Uid"], ["签封号"] = f["Ydh"], ["快递状态"] = "未领件",
			["时间"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
			["省份"] = f["Province"], ["收件地市"] = f["City"], ["收件县区"] = f["County"], ["收件地址"] = f["Saddress"],
			["收件人"] = f["Sname"], ["收件电话"] = f["Sphone"], ["寄件人"] = f["Fname"], ["寄件地址"] = f["Faddress"], ["寄件电话"] = f["FPhone"],
			["重量"] = f["Zl"], ["物品"] = f["wtName"], ["价格"] = f["Jg"], ["备注"] = f["Bz"], ["付款方式"] = f["Fkfs"],
		});
		return Api.Ok();
	}

	[Op("delexpress")]
	static string DelExpress(Form f, Store s)
	{
		return s.Table("express").RemoveAll(r => (string)r["快递ID"] == f["expressid"]) > 0 ? Api.Ok() : Api.Fail();
	}

	[Op("WashList")]
	static string WashList(Form f, Store s)
	{
		var rows = s.Table("washitems").Where(r => Api.InRegion(r, f) && (string)r["分类"] == f["Class"]);
		return Api.List("MerMsg", Api.Page(rows, f).Select(r => Api.Pick(r, "商品名称", "现价", "原价", "社区洗衣ID")));
	}

	/// <summary>Stores the order's JSON as the app writes it. The total is worked out from its lines, the
	/// payment state is its status, and it has no seal number until it is picked up.</summary>
	[Op("WashOrderDown")]
	static string WashOrderDown(Form f, Store s)
	{
		var order = new JsonObject();
		double total = 0;
		try
		{
			using var doc = JsonDocument.Parse(f["Josn"]);
			foreach (var p in doc.RootElement.EnumerateObject())
				order[p.Name] = JsonNode.Parse(p.Value.GetRawText());
			foreach (var l in order["OrderList"] as JsonArray ?? new JsonArray())
				total += double.Parse(l?["单价"]?.ToString() ?? "", CultureInfo.InvariantCulture) * double.Parse(l?["数量"]?.ToString() ?? "", CultureInfo.InvariantCulture);
		}
		catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is FormatException) { return Api.Fail(); }
		if (total <= 0 || order["订单号"] == null || string.IsNullOrEmpty(order["用户名"]?.ToString())) return Api.Fail();
		order["洗衣订单ID"] = s.NewId();
		order["签封号"] = "";
		order["状态"] = order["支付状态"]?.ToString() ?? "";
		order["商品数量"] = order["商品数量"]?.ToString() ?? "";
		order["总额"] = total.ToString(CultureInfo.InvariantCulture);
		s.Table("wash_orders").Add(order);
		return Api.Ok();
	}

	[Op("WashOrderList")]
	static string WashOrderList(Form f, Store s)
	{
		var rows = s.Table("wash_orders").Where(r => r["用户名"].ToString() == f["Uid"]);
		return Api.List("MerMsg", Api.Page(rows, f).Select(r => Api.Pick(r, "签封号", "状态", "商品数量", "总额", "订单号", "洗衣订单ID")));
	}

	/// <summary>The order's lines, named from the laundry items.</summary>
	[Op("WashDetailList")]
	static string WashDetailList(Form f, Store s)
	{
		var order = s.Table("wash_orders").FirstOrDefault(r => r["订单号"].ToString() == f["Gid"]);
		var lines = order == null ? new List<JsonObject>() : order["OrderList"].AsArray().Select(l => new JsonObject
		{
			["商品名称"] = (string)s.Table("washitems").FirstOrDefault(i => (string)i["社区洗衣ID"] == l["社区洗衣ID"]?.ToString())?["商品名称"] ?? "",
			["单价"] = l["单价"].ToString(), ["数量"] = l["数量"].ToString(),
		}).ToList();
		return Api.List("MerList", lines);
	}
}
