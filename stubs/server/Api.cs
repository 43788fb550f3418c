// Stand-in backend: POST /Vesion/hpv1.4.ashx dispatches on the form's type/Type to the [Op] methods
// of the area files beside this one. Field names are looked up case-insensitively, as ASP.NET's
// Request.Form does. Success replies carry "200"; failures carry "300" and no "200".
using System.Globalization;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

[AttributeUsage(AttributeTargets.Method)]
public sealed class OpAttribute : Attribute
{
	public readonly string Type;
	public OpAttribute(string type) { Type = type; }
}

public sealed class Form
{
	readonly Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
	public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

	public Form(IFormCollection form)
	{
		foreach (var f in form) fields[f.Key] = f.Value.ToString();
		foreach (var file in form.Files)
		{
			using var ms = new MemoryStream();
			file.CopyTo(ms);
			Files[file.Name] = ms.ToArray();
		}
	}

	/// <summary>The field's value, "" when it was not sent.</summary>
	public string this[string name] { get { return fields.TryGetValue(name, out var v) ? v : ""; } }
	public int Int(string name, int fallback) { return int.TryParse(this[name], out var i) ? i : fallback; }
}

public static partial class Api
{
	public static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	static readonly Dictionary<string, MethodInfo> ops = typeof(Api).Assembly.GetTypes()
		.SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(m => m.GetCustomAttribute<OpAttribute>() != null)
		.ToDictionary(m => m.GetCustomAttribute<OpAttribute>().Type);

	public static string Dispatch(Form form, Store store)
	{
		if (!ops.TryGetValue(form["type"], out var op)) return Json(new JsonObject { ["result"] = "404" });
		lock (store) return (string)op.Invoke(null, new object[] { form, store });
	}

	public static string Json(JsonNode node) { return node.ToJsonString(Options); }

	public static string Ok() { return Json(new JsonObject { ["result"] = "200" }); }
	public static string Fail() { return Json(new JsonObject { ["result"] = "300" }); }

	/// <summary>Success with one list: {"result":"200", key:[rows]}.</summary>
	public static string List(string key, IEnumerable<JsonObject> rows)
	{
		return Json(new JsonObject { ["result"] = "200", [key] = new JsonArray(rows.Select(r => (JsonNode)r.DeepClone()).ToArray()) });
	}

	/// <summary>Sorts by the form's Field and OrderType (numbers as numbers) and cuts the form's Page of PageSize rows.</summary>
	public static IEnumerable<JsonObject> Page(IEnumerable<JsonObject> rows, Form form)
	{
		var field = form["Field"];
		var list = rows.ToList();
		if (field.Length > 0 && list.All(r => r.ContainsKey(field)))
		{
			list = list.OrderBy(r => r[field].ToString(), Comparer<string>.Create(CompareValues)).ToList();
			if (form["OrderType"].Equals("desc", StringComparison.OrdinalIgnoreCase)) list.Reverse();
		}
		int size = form.Int("PageSize", 15), page = Math.Max(1, form.Int("Page", 1));
		return list.Skip((page - 1) * size).Take(size);
	}

	static int CompareValues(string a, string b)
	{
		if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
			return x.CompareTo(y);
		return string.CompareOrdinal(a, b);
	}

	/// <summary>A reply row with just these keys of the row.</summary>
	public static JsonObject Pick(JsonObject row, params string[] keys)
	{
		var o = new JsonObject();
		foreach (var k in keys) o[k] = row[k]?.DeepClone();
		return o;
	}

	/// <summary>Kilometres from the sent latitude (y) and longitude (x) to the row's lat / lng.</summary>
	public static double Km(JsonObject row, string y, string x)
	{
		double.TryParse(y, NumberStyles.Float, CultureInfo.InvariantCulture, out var lat);
		double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out var lng);
		double r = Math.PI / 180, a = (double)row["lat"] * r, b = lat * r;
		double h = Math.Pow(Math.Sin((b - a) / 2), 2) + Math.Cos(a) * Math.Cos(b) * Math.Pow(Math.Sin(((double)row["lng"] - lng) * r / 2), 2);
		return 2 * 6371 * Math.Asin(Math.Sqrt(h));
	}

	/// <summary>Whether the row lies in the region sent (Province, City, County; "" and "0" match anything).</summary>
	public static bool InRegion(JsonObject r, Form f)
	{
		return r != null && Matches(r, "省份", f["Province"]) && Matches(r, "城市", f["City"]) && Matches(r, "县区", f["County"]);
	}

	/// <summary>Whether the row's value under key matches the sent value ("" and "0" match anything).</summary>
	public static bool Matches(JsonObject row, string key, string sent)
	{
		return sent.Length == 0 || sent == "0" || (string)row[key] == sent;
	}
}
