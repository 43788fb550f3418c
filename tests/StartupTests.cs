/*
 * Drives the start-up scene through the JobTest harness and checks what the start-up components
 * leave behind: the region read from or written to person.xml, the login flag and device position
 * on panduandenglu, the update prompt and the county-change offer. Each test first prepares its
 * inputs, such as a stored person, the DEVICE_LOCATION environment variable, a running server or
 * offline mode. It then loads a scene description and runs the player until idle before asserting.
 * The last test calls the program's entry point twice to check that each run decides its login
 * from its own arguments.
 */
using UnityEngine;
using Xunit;

public class StartupTests : JobTest
{
	/// <summary>
	/// Scene description: each line gives an object path, then the components on that object, then
	/// Component.field=path settings that wire a field to another object. Here the region
	/// component's xianshixianqu field points at the label that should show the county.
	/// </summary>
	const string Scene = @"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
";

	[Fact]
	public void ST1_StartReadsTheStoredUserRegionAndDevicePosition()
	{
		// Stores a logged-in user with a region and sets DEVICE_LOCATION. The assertions below
		// expect the stored region to come back unchanged and the county to be copied to the
		// label.
		WritePerson("alice", "secret", "河北省", "石家庄市", "长安区");
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", "34.03,113.85");
		Load(Scene);
		Player.RunUntilIdle();

		var region = Get<diqu_xinxi>("quanjudizhi_xinxi");
		Assert.Equal(("河北省", "石家庄市", "长安区"), (region.sheng, region.shi, region.xian));
		Assert.Equal("长安区", Text("quanjudizhi_xinxi/Label"));
		var person = Get<Person_Msg>("panduandenglu");
		Assert.True(person.shifoudenglu);
		Assert.Equal("alice", person.username);
		// The first number of DEVICE_LOCATION lands in jingdu and the second in weidu: 34.03 and
		// 113.85 here.
		Assert.Equal(34.03f, person.jingdu);
		Assert.Equal(113.85f, person.weidu);
		NoErrors();
	}

	[Fact]
	public void ST1_FirstStartWritesTheDefaultRegionAndNoOneIsLoggedIn()
	{
		Load(Scene);
		Player.RunUntilIdle();

		// No person is written first, so the county 魏都区 is expected on the label and in the XML
		// file under data, and the position stays at 0, 0.
		Assert.Equal("魏都区", Text("quanjudizhi_xinxi/Label"));
		Assert.Contains("<xian>魏都区</xian>", File.ReadAllText(Path.Combine(data, "person.xml")));
		var person = Get<Person_Msg>("panduandenglu");
		Assert.False(person.shifoudenglu);
		Assert.Equal((0f, 0f), (person.jingdu, person.weidu));
		NoErrors();
	}

	/// <summary>
	/// Adds the update prompt, the network label and the address-change dialog to Scene. Names
	/// marked with ! are the pop-ups the tests later look up with GameObject.Find, which in Unity
	/// finds only active objects, so a null result means the pop-up is hidden.
	/// </summary>
	const string Opening = Scene + @"
!gengxin
gengxin/xinxi UILabel
gengxin/Button_gengxin BoxCollider dakai_gengxin
gengxin/quxiao BoxCollider gengxinquxiao gengxinquxiao.gengxin=gengxin
gengxin/df BoxCollider gddk_df
!wangluo UILabel
!xgdz
xgdz/tsldz UILabel
xgdz/queding BoxCollider queding_wzts queding_wzts.wzts=xgdz queding_wzts.title=title queding_wzts.bbgxxx=banben
xgdz/quxiao BoxCollider quxiao_dizhi quxiao_dizhi.wzts=xgdz
title UILabel
banben gengxin_banben gengxin_banben.gengxin=gengxin gengxin_banben.BUtton_gengxin=gengxin/Button_gengxin gengxin_banben.gengxin_xinxi=gengxin/xinxi gengxin_banben.wangl_tishi=wangluo gengxin_banben.xgdz=xgdz
";

	[Fact]
	public void ST2_AnOlderVersionGetsTheUpdatePromptWithItsLinks()
	{
		StartServer();
		Load(Opening);
		Player.RunUntilIdle();

		// The prompt text and the first opened link both come from the server seed's gengxin
		// entry, so the expected values follow whatever StartServer seeds.
		Assert.Equal((string)store.Seed["gengxin"]["xinxi"], Text("gengxin/xinxi"));
		Click("gengxin/Button_gengxin");
		Click("gengxin/df");
		// The order matters: the update button opens the seeded lujing link first, then the df
		// button opens the fixed store page.
		Assert.Equal(new[] { (string)store.Seed["gengxin"]["lujing"], "http://a.app.qq.com/o/simple.jsp?pkgname=com.WelleDex.WelleDex" }, Player.OpenedUrls);
		Click("gengxin/quxiao");
		Assert.Null(GameObject.Find("gengxin"));
		Assert.Null(GameObject.Find("xgdz"));
		NoErrors();
	}

	[Fact]
	public void ST2_NoNetworkShowsTheNetworkLabelAndNoPrompt()
	{
		StartServer();
		Player.Offline = true;
		Load(Opening);
		Player.RunUntilIdle();
		// Offline, the network label is filled and the update prompt never appears.
		Assert.Equal("当前网络不可用，请检查网络", Text("wangluo"));
		Assert.Null(GameObject.Find("gengxin"));
	}

	[Fact]
	public void ST3_ANewCountyIsOfferedAndAccepted()
	{
		StartServer();
		// A stored 许昌/魏都区 region with no user. A device at 34.79, 113.67 is expected to resolve to
		// 郑州/金水区, so the offer names the new county.
		WritePerson(null, "", "河南省", "许昌市", "魏都区");
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", "34.79,113.67");
		Load(Opening);
		Player.RunUntilIdle();

		Assert.Equal("您所在的地址已发生变化，是否切换到金水区", Text("xgdz/tsldz"));
		Click("xgdz/queding");
		var region = Get<diqu_xinxi>("quanjudizhi_xinxi");
		Assert.Equal(("河南省", "郑州市", "金水区"), (region.sheng, region.shi, region.xian));
		// Accepting updates the region component, the title label wired through queding_wzts.title
		// and person.xml, then hides the dialog.
		Assert.Equal("金水区", Text("title"));
		Assert.Contains("<xian>金水区</xian>", File.ReadAllText(Path.Combine(data, "person.xml")));
		Assert.Null(GameObject.Find("xgdz"));
		NoErrors();
	}

	[Fact]
	public void ST3_APositionThatComesAfterTheFirstReadIsStillOffered()
	{
		StartServer();
		WritePerson(null, "", "河南省", "许昌市", "魏都区");
		Load(Opening);
		Player.Run(0.2f);
		// After only 0.2 s of running, the position arrives as a message rather than from
		// DEVICE_LOCATION. It carries the same point as the other ST3 tests (latitude 34.79,
		// longitude 113.67), so a position that arrives late must still produce the offer.
		Go("panduandenglu").SendMessage("OnLocationSuccess", "Longitude=113.67&Latitude=34.79");
		Player.RunUntilIdle();
		Assert.Equal("您所在的地址已发生变化，是否切换到金水区", Text("xgdz/tsldz"));
	}

	[Fact]
	public void ST3_DismissingTheOfferKeepsTheRegion()
	{
		StartServer();
		WritePerson(null, "", "河南省", "许昌市", "魏都区");
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", "34.79,113.67");
		Load(Opening);
		Player.RunUntilIdle();
		// Cancelling hides the dialog and leaves both the in-memory county and the file at 魏都区.
		Click("xgdz/quxiao");
		Assert.Null(GameObject.Find("xgdz"));
		Assert.Equal("魏都区", Get<diqu_xinxi>("quanjudizhi_xinxi").xian);
		Assert.Contains("<xian>魏都区</xian>", File.ReadAllText(Path.Combine(data, "person.xml")));
	}

	[Fact]
	public void ST4_TheStartJudgesTheLoginOfItsOwnRun()
	{
		StartServer();
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			// Loads the assembly named example and calls its entry point with a user name and
			// password. It must return 0 for the demo account and 1 for a wrong password, with
			// Player.Reset between the two runs. Console output is captured and restored in
			// finally, so a failed assertion does not leave Console.Out redirected.
			var start = System.Reflection.Assembly.Load("example").EntryPoint;
			Assert.Equal(0, start.Invoke(null, new object[] { new[] { "demo_user", "demo123" } }));
			Player.Reset();
			Assert.Equal(1, start.Invoke(null, new object[] { new[] { "demo_user", "wrong" } }));
		}
		finally { Console.SetOut(console); }
		// The wrong-password run must report itself as not logged in and print the error text.
		Assert.Contains("logged in: False", output.ToString());
		Assert.Contains("用户名或密码错误", output.ToString());
	}
}
