// Stand-in backend, accounts: log in, third-party log in, register, forgotten password.
using System.Text.Json.Nodes;

public static partial class Api
{
	static JsonObject User(Store s, string name)
	{
		return s.Table("users").FirstOrDefault(u => (string)u["用户名"] == name);
	}

	[Op("Login")]
	static string Login(Form f, Store s)
	{
		var u = User(s, f["uid"]);
		return u != null && (string)u["密码"] == f["pwd"] ? Ok() : Fail();
	}

	/// <summary>Finds or creates the account bound to the sign-in service (typeapid) and its open id (part).</summary>
	[Op("Login2")]
	static string Login2(Form f, Store s)
	{
		var openid = f["part"].TrimStart('=');
		if (openid.Length == 0) return Fail();
		var u = s.Table("users").FirstOrDefault(x => (string)x["openid"] == openid && (string)x["typeapid"] == f["typeapid"]);
		if (u == null)
		{
			var prefix = f["typeapid"] == "1" ? "qq_" : f["typeapid"] == "2" ? "wx_" : "wb_";
			u = new JsonObject { ["用户名"] = prefix + s.NewId(), ["密码"] = "", ["邮箱"] = "", ["openid"] = openid, ["typeapid"] = f["typeapid"] };
			s.Table("users").Add(u);
		}
		return Json(new JsonObject { ["result"] = "200", ["uid"] = (string)u["用户名"] });
	}

	[Op("MeInsert")]
	static string MeInsert(Form f, Store s)
	{
		if (f["Uid"].Length == 0 || User(s, f["Uid"]) != null) return Fail();
		s.Table("users").Add(new JsonObject { ["用户名"] = f["Uid"], ["密码"] = f["Pwd"], ["邮箱"] = f["Mail"], ["手机"] = f["Phone"], ["QQ"] = f["QQ"] });
		return Ok();
	}

	[Op("forgetpwd")]
	static string ForgetPwd(Form f, Store s)
	{
		var u = User(s, f["Uid"]);
		return u != null && ((string)u["邮箱"]).Equals(f["email"], StringComparison.OrdinalIgnoreCase) ? Ok() : Fail();
	}

	[Op("updatepwd")]
	static string UpdatePwd(Form f, Store s)
	{
		var u = User(s, f["Uid"]);
		if (u == null || f["pwd"].Length == 0) return Fail();
		u["密码"] = f["pwd"];
		return Ok();
	}
}
