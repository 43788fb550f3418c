// Stand-in backend, regions and home: the province / city / county lists of the region choice (from
// the regions table) and the home banner ads (the ads table).
using System.Text.Json.Nodes;

public static partial class Api
{
	/// <summary>The distinct values of column in the region rows that pass keep, joined by commas as the callers split them.</summary>
	static string RegionNames(Store s, string column, Func<JsonObject, bool> keep)
	{
		return string.Join(",", s.Table("regions").Where(keep).Select(r => (string)r[column]).Distinct());
	}

	[Op("getProvince")]
	static string GetProvince(Form f, Store s)
	{
		return Json(new JsonObject { ["result"] = "200", ["data"] = RegionNames(s, "省份", r => true) });
	}

	[Op("getCity")]
	static string GetCity(Form f, Store s)
	{
		return Json(new JsonObject { ["result"] = "200", ["data"] = RegionNames(s, "城市", r => (string)r["省份"] == f["Province"]) });
	}

	[Op("getCounty")]
	static string GetCounty(Form f, Store s)
	{
		var names = RegionNames(s, "县区", r => (string)r["城市"] == f["City"]);
		return names.Length == 0 ? Fail() : Json(new JsonObject { ["result"] = "200", ["data"] = names });
	}

	/// <summary>The banners of a region and kind (typeid), at most Count of them, in the MerMsg list.</summary>
	[Op("adlist")]
	static string AdList(Form f, Store s)
	{
		var rows = s.Table("ads").Where(r => InRegion(r, f) && Matches(r, "typeid", f["typeid"]));
		return List("MerMsg", rows.Take(f.Int("Count", 5)));
	}
}
