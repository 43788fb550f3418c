using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What every job test starts from: a fresh player, an empty APP_DATA, no device position.
/// Building the scene's objects is Unity's part (loading the scene); Load does it from text.</summary>
public abstract class JobTest : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "jobtest-" + Guid.NewGuid().ToString("N"));
	readonly string zone = Environment.GetEnvironmentVariable("TZ");

	protected JobTest()
	{
		Player.Reset();
		Directory.CreateDirectory(data);
		Environment.SetEnvironmentVariable("APP_DATA", data);
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);
	}

	Microsoft.AspNetCore.Builder.WebApplication server;
	/// <summary>The server stand-in's store, after StartServer.</summary>
	protected Store store;

	/// <summary>Starts the server stand-in on a free loopback port, with a store fresh from its seed, and points APP_SERVER at it.</summary>
	protected void StartServer()
	{
		server = ServerStandIn.Build("http://127.0.0.1:0", out store);
		server.StartAsync().GetAwaiter().GetResult();
		Environment.SetEnvironmentVariable("APP_SERVER", server.Urls.First());
	}

	/// <summary>Sends a form to the server stand-in, as the app would, and returns the reply.</summary>
	protected static string Post(params string[] fields)
	{
		var form = new WWWForm();
		for (int i = 0; i < fields.Length; i += 2) form.AddField(fields[i], fields[i + 1]);
		return new WWW(new dizhi().jiekou, form).text;
	}

	public virtual void Dispose()
	{
		server?.StopAsync().GetAwaiter().GetResult();
		server?.DisposeAsync().AsTask().GetAwaiter().GetResult();
		Player.Reset();
		Environment.SetEnvironmentVariable("TZ", zone);
		TimeZoneInfo.ClearCachedData();
		try { Directory.Delete(data, true); } catch (IOException) { }
	}

	/// <summary>Sets the device clock's local hour (scripts open and close by DateTime.Now.Hour).</summary>
	protected static void Clock(int hour)
	{
		int o = ((hour - DateTime.UtcNow.Hour) % 24 + 24) % 24;
		if (o > 12) o -= 24;
		Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (o > 0 ? "-" : "+") + Math.Abs(o));
		TimeZoneInfo.ClearCachedData();
		Assert.Equal(hour, DateTime.Now.Hour);
	}

	protected static void Load(string scene) { Player.Load(scene); }

	protected static GameObject Go(string path) { return GameObject.Find(path) ?? throw new Xunit.Sdk.XunitException("no active object " + path); }

	/// <summary>Shows or hides a scene object (active or not), as the scene or another page would.</summary>
	protected static void Show(string path, bool on = true) { (Player.Scene(path) ?? throw new Xunit.Sdk.XunitException("no object " + path)).SetActive(on); }

	protected static T Get<T>(string path) where T : Component { return Go(path).GetComponent<T>(); }

	protected static string Text(string path) { return Get<UILabel>(path).text; }

	protected static void Click(string path) { Assert.True(Player.Click(Go(path)), "tap did not reach " + path); Player.RunUntilIdle(); }

	protected void WritePerson(string user, string pwd, string sheng, string shi, string xian)
	{
		File.WriteAllText(Path.Combine(data, "person.xml"), "<person><shifoudl>" + (user == null ? "0" : "1") + "</shifoudl><username>" + user
			+ "</username><pwd>" + pwd + "</pwd><sheng>" + sheng + "</sheng><shi>" + shi + "</shi><xian>" + xian + "</xian></person>");
	}

	protected static void NoErrors() { Assert.Empty(Player.Errors); }
}
