// Stand-in backend, jobs and questions and answers: job lists by region and category or search text;
// questions by region, by asker or by answerer, their answers, asking (with a picture), answering
// and deleting.
using System.Text.Json.Nodes;

public static partial class Api
{
	/// <summary>Jobs in the sent region (a job's county gives its province and city in regions) whose
	/// industry is the sent Class or whose title or company contains it; "" for all.</summary>
	static string Jobs(Form f, Store s)
	{
		var cls = f["Class"].Trim();
		var rows = s.Table("employ").Where(r =>
		{
			var region = s.Table("regions").FirstOrDefault(g => (string)g["县区"] == (string)r["县区"]);
			return InRegion(region, f)
				&& (cls.Length == 0 || (string)r["所属行业"] == cls || ((string)r["职位名称"]).Contains(cls) || ((string)r["店名"]).Contains(cls));
		});
		return List("MerMsg", Page(rows, f));
	}

	[Op("EmployMsg")]
	static string EmployMsg(Form f, Store s) { return Jobs(f, s); }

	[Op("EmployMsg2")]
	static string EmployMsg2(Form f, Store s) { return Jobs(f, s); }

	static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm"); }

	static IEnumerable<JsonObject> Answers(Store s, string tid) { return s.Table("answers").Where(a => (string)a["提问ID"] == tid); }

	/// <summary>A page of questions, each with its count of answers by others than the asker.</summary>
	static string Questions(IEnumerable<JsonObject> rows, Form f, Store s)
	{
		return List("MerMsg", Page(rows, f).Select(q =>
		{
			var row = (JsonObject)q.DeepClone();
			row["回答次数"] = Answers(s, (string)q["提问ID"]).Count(a => (string)a["回答人"] != (string)q["提问人"]).ToString();
			return row;
		}).ToList());
	}

	/// <summary>pow=2: the user's own questions; pow=1: the questions asked in the region "province,city,".</summary>
	[Op("helpList")]
	static string HelpList(Form f, Store s)
	{
		return Questions(s.Table("questions").Where(q => f["pow"] == "2" ? (string)q["提问人"] == f["Uid"] : ((string)q["提问地址"]).StartsWith(f["address"])), f, s);
	}

	/// <summary>Other people's questions that the user has answered.</summary>
	[Op("helpMyList")]
	static string HelpMyList(Form f, Store s)
	{
		return Questions(s.Table("questions").Where(q => (string)q["提问人"] != f["Uid"] && Answers(s, (string)q["提问ID"]).Any(a => (string)a["回答人"] == f["Uid"])), f, s);
	}

	[Op("helpAnsList")]
	static string HelpAnsList(Form f, Store s) { return List("MerMsg", Page(Answers(s, f["Tid"]), f)); }

	[Op("helpDel")]
	static string HelpDel(Form f, Store s)
	{
		if (s.Table("questions").RemoveAll(q => (string)q["提问ID"] == f["ID"]) == 0) return Fail();
		s.Table("answers").RemoveAll(a => (string)a["提问ID"] == f["ID"]);
		return Ok();
	}

	/// <summary>A user's question; the picture (file part Pic) is kept under its fileName for /imgload/.</summary>
	[Op("addQus")]
	static string AddQus(Form f, Store s)
	{
		if (User(s, f["Uid"]) == null || f["content"].Trim().Length == 0) return Fail();
		var pic = f.Files.TryGetValue("Pic", out var bytes) ? f["fileName"] : "";
		if (pic.Length > 0) s.SaveFile(pic, bytes);
		s.Table("questions").Add(new JsonObject { ["提问ID"] = s.NewId(), ["提问内容"] = f["content"], ["提问地址"] = f["address"], ["提问时间"] = Now(), ["提问人"] = f["Uid"], ["图片"] = pic });
		return Ok();
	}

	/// <summary>A user's answer to the question Tid (the asker's own answers add to the question).</summary>
	[Op("addAns")]
	static string AddAns(Form f, Store s)
	{
		if (User(s, f["Uid"]) == null || f["content"].Trim().Length == 0 || !s.Table("questions").Any(q => (string)q["提问ID"] == f["Tid"])) return Fail();
		s.Table("answers").Add(new JsonObject { ["回答ID"] = s.NewId(), ["提问ID"] = f["Tid"], ["回答内容"] = f["content"], ["回答地址"] = f["address"], ["回答时间"] = Now(), ["回答人"] = f["Uid"], ["图片"] = "" });
		return Ok();
	}
}
