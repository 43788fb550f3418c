// Stand-in for the app's backend and the map geocoder: an ASP.NET Core minimal program on 127.0.0.1
// (address from APP_SERVER). The Unity stand-in sends every request here as an HTTP proxy, so the
// hosts named in the scripts are never dialled. Data: an in-memory store seeded from seed.json.
using System.Globalization;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class ServerStandIn
{
	public static void Main()
	{
		var app = Build(Environment.GetEnvironmentVariable("APP_SERVER") ?? "http://127.0.0.1:5080", out _);
		app.Run();
	}

	/// <summary>Builds the server on url (port 0: a free one) with a store fresh from the seed.</summary>
	public static WebApplication Build(string url, out Store store)
	{
		var builder = WebApplication.CreateSlimBuilder();
		builder.WebHost.UseUrls(url);
		builder.Logging.ClearProviders();
		var app = builder.Build();
		var data = store = Store.FromSeed(Path.Combine(AppContext.BaseDirectory, "seed.json"));
		var placeholder = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "placeholder.png"));

		app.MapPost("/Vesion/hpv1.4.ashx", async (HttpRequest request) =>
		{
			var form = new Form(await request.ReadFormAsync());
			return Results.Text(Api.Dispatch(form, data), "text/plain", Encoding.UTF8);
		});
		app.MapGet("/gengxin/123.xml", () =>
		{
			var feed = data.Seed["gengxin"].AsObject();
			var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><gengxin>");
			foreach (var e in new[] { "banben", "xinxi", "daxiao", "lujing" })
				xml.Append('<').Append(e).Append('>').Append(System.Security.SecurityElement.Escape((string)feed[e])).Append("</").Append(e).Append('>');
			return Results.Text(xml.Append("</gengxin>").ToString(), "text/xml", Encoding.UTF8);
		});
		foreach (var folder in new[] { "upload", "imgload", "guanggao" })
			app.MapGet("/" + folder + "/{**name}", (string name) =>
			{
				var file = data.File(name.Trim('/'));
				if (file != null) return Results.Bytes(file, "image/png");
				return data.Names(name.Trim('/')) ? Results.Bytes(placeholder, "image/png") : Results.NotFound();
			});
		app.MapGet("/geocoder", (string location) =>
		{
			var r = data.Nearest(location);
			return Results.Text("<?xml version=\"1.0\" encoding=\"utf-8\"?><GeocoderSearchResponse><status>OK</status><result>"
				+ "<formatted_address>" + r["省份"] + r["城市"] + r["县区"] + "</formatted_address><addressComponent>"
				+ "<province>" + r["省份"] + "</province><city>" + r["城市"] + "</city><district>" + r["县区"] + "</district>"
				+ "</addressComponent></result></GeocoderSearchResponse>", "text/xml", Encoding.UTF8);
		});
		app.MapGet("/geocoder/v2/", (string location) =>
		{
			var r = data.Nearest(location);
			var reply = new JsonObject
			{
				["status"] = 0,
				["result"] = new JsonObject
				{
					["formatted_address"] = (string)r["省份"] + r["城市"] + r["县区"],
					["addressComponent"] = new JsonObject { ["province"] = (string)r["省份"], ["city"] = (string)r["城市"], ["district"] = (string)r["县区"] }
				}
			};
			return Results.Text(Api.Json(reply), "application/json", Encoding.UTF8);
		});
		return app;
	}
}
