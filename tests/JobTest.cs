using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What every job test starts from: a fresh player, an empty APP_DATA, no device position.
/// Building the scene's objects is Unity's part (loading the scene); Load does it from text.</summary>
public abstract class JobTest : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "jobtest-" + Guid.NewGuid().ToString("N"));

	protected JobTest()
	{
		Player.Reset();
		Directory.CreateDirectory(data);
		Environment.SetEnvironmentVariable("APP_DATA", data);
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);
	}

	public virtual void Dispose()
	{
		Player.Reset();
		try { Directory.Delete(data, true); } catch (IOException) { }
	}

	protected static void Load(string scene) { Player.Load(scene); }

	protected static GameObject Go(string path) { return GameObject.Find(path) ?? throw new Xunit.Sdk.XunitException("no active object " + path); }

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
