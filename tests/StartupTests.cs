using UnityEngine;
using Xunit;

public class StartupTests : JobTest
{
	const string Scene = @"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
";

	[Fact]
	public void ST1_StartReadsTheStoredUserRegionAndDevicePosition()
	{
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
		Assert.Equal(34.03f, person.jingdu);
		Assert.Equal(113.85f, person.weidu);
		NoErrors();
	}

	[Fact]
	public void ST1_FirstStartWritesTheDefaultRegionAndNoOneIsLoggedIn()
	{
		Load(Scene);
		Player.RunUntilIdle();

		Assert.Equal("魏都区", Text("quanjudizhi_xinxi/Label"));
		Assert.Contains("<xian>魏都区</xian>", File.ReadAllText(Path.Combine(data, "person.xml")));
		var person = Get<Person_Msg>("panduandenglu");
		Assert.False(person.shifoudenglu);
		Assert.Equal((0f, 0f), (person.jingdu, person.weidu));
		NoErrors();
	}
}
