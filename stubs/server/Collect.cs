// Stand-in backend, favourite shops of a user: takeout shops ("merchants", listed with power 3) and
// mall shops ("mallshops", listed with power 7). A favourite row: id, 用户名, sid (the shop's 商家ID).
using System.Text.Json.Nodes;

static class Collect
{
	static readonly string[] TakeoutKeys = { "店名", "商家简介", "是否配送", "配送费", "起送价格", "县区", "商家用户名", "图片", "手机", "全天营业", "商家ID" };
	static readonly string[] MallKeys = { "店名", "详细地址", "县区", "起送价格", "商家用户名", "配送费", "图片", "手机", "商家ID" };

	static JsonObject Shop(Store s, string table, string sid)
	{
		return s.Table(table).FirstOrDefault(r => (string)r["商家ID"] == sid);
	}

	static JsonObject Favourite(Store s, string user, string sid)
	{
		return s.Table("collects").FirstOrDefault(r => (string)r["用户名"] == user && (string)r["sid"] == sid);
	}

	/// <summary>The list row of a shop: its keys the caller reads ("" where the shop has none); a takeout
	/// shop's own 用户名 is its 商家用户名.</summary>
	internal static JsonObject Row(JsonObject shop, string[] keys)
	{
		var row = new JsonObject();
		foreach (var k in keys)
			row[k] = (shop[k] ?? (k == "商家用户名" ? shop["用户名"] : null))?.DeepClone() ?? "";
		return row;
	}

	[Op("sercollect")]
	static string SerCollect(Form f, Store s)
	{
		var fav = Favourite(s, f["Uid"], f["sid"]);
		return fav == null ? Api.Fail() : Api.Json(new JsonObject { ["result"] = "200", ["sid"] = (string)fav["id"] });
	}

	[Op("addcollect")]
	static string AddCollect(Form f, Store s)
	{
		if (f["Uid"].Length == 0 || (Shop(s, "merchants", f["sid"]) ?? Shop(s, "mallshops", f["sid"])) == null) return Api.Fail();
		var fav = Favourite(s, f["Uid"], f["sid"]);
		if (fav == null) s.Table("collects").Add(fav = new JsonObject { ["id"] = s.NewId(), ["用户名"] = f["Uid"], ["sid"] = f["sid"] });
		return Api.Json(new JsonObject { ["result"] = "200", ["id"] = (string)fav["id"] });
	}

	[Op("delcollect")]
	static string DelCollect(Form f, Store s)
	{
		return s.Table("collects").RemoveAll(r => (string)r["id"] == f["id"]) > 0 ? Api.Ok() : Api.Fail();
	}

	/// <summary>The user's favourites, newest first: power 3 the takeout shops, 7 the mall shops.</summary>
	[Op("usercollect")]
	static string UserCollect(Form f, Store s)
	{
		var table = f["power"] == "7" ? "mallshops" : "merchants";
		var keys = f["power"] == "7" ? MallKeys : TakeoutKeys;
		var mine = s.Table("collects").Where(r => (string)r["用户名"] == f["uid"] && Shop(s, table, (string)r["sid"]) != null);
		return Api.List("MerList", Api.Page(mine, f).Select(r => Row(Shop(s, table, (string)r["sid"]), keys)));
	}
}
