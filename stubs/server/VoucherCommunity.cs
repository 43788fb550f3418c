// Stand-in backend, vouchers, promotions and community delivery: shop vouchers on offer and a user's
// claimed ones, shop promotions of a region, door-to-door delivery requests.
using System.Text.Json.Nodes;

public static partial class Api
{
	/// <summary>Vouchers on offer in the region, of one category (KeyWord; "全部" is every one).</summary>
	[Op("VoucherList")]
	static string VoucherList(Form f, Store s)
	{
		var kw = f["KeyWord"] == "全部" ? "" : f["KeyWord"];
		return List("MerList", Page(s.Table("vouchers").Where(r => InRegion(r, f) && Matches(r, "类别", kw)), f));
	}

	/// <summary>Gives the user a voucher with a serial number, unless one of that kind is still unused.</summary>
	[Op("VoucherMake")]
	static string VoucherMake(Form f, Store s)
	{
		var v = s.Table("vouchers").FirstOrDefault(r => (string)r["优惠券ID"] == f["CouponID"]);
		var mine = s.Table("user_vouchers");
		if (v == null || f["Uname"].Length == 0
			|| mine.Any(r => (string)r["用户名"] == f["Uname"] && (string)r["优惠券ID"] == f["CouponID"] && (string)r["状态"] == "未使用")) return Fail();
		var id = s.NewId();
		var row = new JsonObject { ["明细ID"] = id, ["用户名"] = f["Uname"], ["序列号"] = "8000" + id, ["时间"] = (string)v["截止日期"], ["状态"] = "未使用" };
		foreach (var k in new[] { "优惠券ID", "商家ID", "店名", "详细地址", "优惠价格", "手机", "消费提醒" }) row[k] = (string)v[k];
		mine.Add(row);
		return Ok();
	}

	/// <summary>The user's vouchers, unused (IsUse=0) or used (1).</summary>
	[Op("UserVoucherDetail")]
	static string UserVoucherDetail(Form f, Store s)
	{
		if (f["Uname"].Length == 0) return Fail();
		var state = f["IsUse"] == "1" ? "已使用" : "未使用";
		return List("MerList", Page(s.Table("user_vouchers").Where(r => (string)r["用户名"] == f["Uname"] && (string)r["状态"] == state), f));
	}

	[Op("UserVoucherDel")]
	static string UserVoucherDel(Form f, Store s)
	{
		return s.Table("user_vouchers").RemoveAll(r => (string)r["明细ID"] == f["MxID"]) > 0 ? Ok() : Fail();
	}

	[Op("PreferentialList")]
	static string PreferentialList(Form f, Store s)
	{
		return List("MerList", Page(s.Table("promotions").Where(r => InRegion(r, f)), f));
	}

	/// <summary>A delivery request: what to bring, where, the phone; it waits for a courier.</summary>
	[Op("addsmps")]
	static string AddSmps(Form f, Store s)
	{
		if (f["Uid"].Trim().Length == 0 || f["Content"].Length == 0 || f["Address"].Length == 0 || f["Phone"].Length == 0) return Fail();
		s.Table("smps").Add(new JsonObject
		{
			["配送ID"] = s.NewId(), ["用户名"] = f["Uid"], ["内容"] = f["Content"], ["地址"] = f["Address"], ["电话"] = f["Phone"],
			["省份"] = f["Province"], ["城市"] = f["City"], ["县区"] = f["County"], ["状态"] = "待配送", ["总价"] = f["SumMoney"]
		});
		return Ok();
	}

	[Op("smpslist")]
	static string SmpsList(Form f, Store s)
	{
		return List("MerList", Page(s.Table("smps").Where(r => (string)r["用户名"] == f["Uid"]), f));
	}
}
