// Stand-in backend: the in-memory store, seeded from seed.json. Each table is a list of rows whose
// keys are the ones the app reads (mostly Chinese); lists filter, sort and page them.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

public sealed class Store
{
	public readonly JsonObject Seed;
	readonly Dictionary<string, List<JsonObject>> tables = new Dictionary<string, List<JsonObject>>();
	readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
	int nextId = 1000;

	Store(JsonObject seed) { Seed = seed; }

	public static Store FromSeed(string path)
	{
		var seed = JsonNode.Parse(System.IO.File.ReadAllText(path)).AsObject();
		var store = new Store(seed);
		foreach (var t in seed)
			if (t.Value is JsonArray rows) store.tables[t.Key] = rows.Select(r => r.DeepClone().AsObject()).ToList();
		return store;
	}

	/// <summary>The rows of a table (made empty on first use); callers lock the store while they use it.</summary>
	public List<JsonObject> Table(string name)
	{
		if (!tables.TryGetValue(name, out var rows)) tables[name] = rows = new List<JsonObject>();
		return rows;
	}

	public string NewId() { return (++nextId).ToString(CultureInfo.InvariantCulture); }

	public void SaveFile(string name, byte[] data) { lock (this) files[name] = data; }
	public byte[] File(string name) { lock (this) return files.TryGetValue(name, out var f) ? f : null; }

	/// <summary>Whether some row names this picture (missing art gets the placeholder).</summary>
	public bool Names(string picture)
	{
		lock (this)
			return picture.Length > 0 && tables.Values.SelectMany(t => t).Any(r => r.ToJsonString(Api.Options).Contains(picture));
	}

	/// <summary>The region row nearest to "lat,lng".</summary>
	public JsonObject Nearest(string location)
	{
		var p = location.Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
		lock (this)
			return Table("regions").OrderBy(r => Math.Pow((double)r["lat"] - p[0], 2) + Math.Pow((double)r["lng"] - p[1], 2)).First();
	}
}
