using UnityEngine;
using Xunit;

public class AccountTests : JobTest
{
	/// <summary>
	/// Each line builds one object by path, optionally adds components, and sets their fields to
	/// other objects with name.field=path; paths containing spaces are quoted. A leading ! starts
	/// the object hidden, so of the pages only the log-in page is visible at start, and the others
	/// appear when a script or the test Shows them.
	/// </summary>
	const string Scene = @"
panduandenglu Person_Msg
!zhujiemian
""UI Root_Login""
""UI Root_Login/user"" UIInput
""UI Root_Login/pwd"" UIInput
!""UI Root_Login/tishi""
""UI Root_Login/tishi/Label"" UILabel
""UI Root_Login/Button_Login"" BoxCollider denglu denglu.yonghuming=""UI Root_Login/user"" denglu.mima=""UI Root_Login/pwd"" denglu.tishi=""UI Root_Login/tishi"" denglu.tishimeirong=""UI Root_Login/tishi/Label"" denglu.denglujiemian=""UI Root_Login"" denglu.zhujiemian=zhujiemian denglu.gerenzhongxin=grzx denglu.bangbang=bangbang denglu.shequye=shequ
""UI Root_Login/back"" BoxCollider denglu_return denglu_return.denglujiemian=""UI Root_Login"" denglu_return.zhujiemian=zhujiemian denglu_return.gerenzhongxin=grzx denglu_return.bangbang=bangbang denglu_return.shequ_ye=shequ
""UI Root_Login/regit"" BoxCollider login_to_regit login_to_regit.login=""UI Root_Login"" login_to_regit.zhuce=""UI Root_zhuce""
""UI Root_Login/wangji"" BoxCollider wangji_mima wangji_mima.denglu=""UI Root_Login"" wangji_mima.wangjimima=""UI Root_wangji""
""UI Root_Login/qq"" BoxCollider qq_login qq_login.tishi=""UI Root_Login/tishi""
""UI Root_Login/wx"" BoxCollider wx_login wx_login.tishi=""UI Root_Login/tishi""
""UI Root_Login/wb"" BoxCollider wb_login wb_login.tishi=""UI Root_Login/tishi""
!""UI Root_zhuce""
""UI Root_zhuce/user"" UIInput
""UI Root_zhuce/mail"" UIInput
""UI Root_zhuce/pwd"" UIInput
!""UI Root_zhuce/tishi""
""UI Root_zhuce/tishi/Label"" UILabel
""UI Root_zhuce/Button_zhuce"" BoxCollider zhuce zhuce.yonghumin=""UI Root_zhuce/user"" zhuce.youxiang=""UI Root_zhuce/mail"" zhuce.mima=""UI Root_zhuce/pwd"" zhuce.tishi=""UI Root_zhuce/tishi"" zhuce.tishineirong=""UI Root_zhuce/tishi/Label"" zhuce.zhucejiemian=""UI Root_zhuce"" zhuce.zhujiemian=zhujiemian zhuce.gerenzhongxin=grzx zhuce.bangbang=bangbang zhuce.shequye=shequ
""UI Root_zhuce/back"" BoxCollider zhuce_return zhuce_return.zhucejiemian=""UI Root_zhuce"" zhuce_return.zhujiemian=zhujiemian zhuce_return.gerenzhongxin=grzx zhuce_return.bangbang=bangbang zhuce_return.shequye=shequ
!""UI Root_wangji""
""UI Root_wangji/title"" UILabel
""UI Root_wangji/user"" UIInput
""UI Root_wangji/mail"" UIInput
!""UI Root_wangji/mima"" UIInput
!""UI Root_wangji/mima2"" UIInput
!""UI Root_wangji/tishi"" UILabel
""UI Root_wangji/chushihua"" BoxCollider sure_email sure_email.username=""UI Root_wangji/user"" sure_email.email=""UI Root_wangji/mail"" sure_email.yanzheng_button=""UI Root_wangji/chushihua"" sure_email.tishi=""UI Root_wangji/tishi"" sure_email.mima=""UI Root_wangji/mima"" sure_email.mima_sure=""UI Root_wangji/mima2"" sure_email.xiugai_button=""UI Root_wangji/xiugai"" sure_email.chuan_username=""UI Root_wangji/xiugai"" sure_email.title=""UI Root_wangji/title""
!""UI Root_wangji/xiugai"" BoxCollider xiugai_mima xiugai_mima.mima1=""UI Root_wangji/mima"" xiugai_mima.mima2=""UI Root_wangji/mima2"" xiugai_mima.ziji=""UI Root_wangji/xiugai"" xiugai_mima.tishi=""UI Root_wangji/tishi"" xiugai_mima.denglujiemian=""UI Root_Login"" xiugai_mima.xiugaiye=""UI Root_wangji""
""UI Root_wangji/fanhui"" BoxCollider fanhui_zhuce fanhui_zhuce.denglu=""UI Root_Login"" fanhui_zhuce.wangjimima=""UI Root_wangji""
!grzx
grzx/grzx_pdsfdl grzx_shifoudenglu grzx_shifoudenglu.dao_dengluzhuce=grzx/dl grzx_shifoudenglu.dao_wodezhanghu=grzx/zh grzx_shifoudenglu.yonghuming=grzx/ID grzx_shifoudenglu.tishi=grzx/tishi
grzx/ID UILabel
grzx/tishi
grzx/dl BoxCollider gezx_dl gezx_dl.grzx=grzx gezx_dl.dl=""UI Root_Login""
grzx/zh/tuichu BoxCollider tuichudenglu
!bangbang
bangbang/u_ID yonghuid yonghuid.userID=bangbang/ID yonghuid.denglu_button=bangbang/dl
bangbang/ID UILabel
bangbang/dl BoxCollider bb_denglu bb_denglu.bangbang=bangbang bb_denglu.denglu=""UI Root_Login""
!shequ
shequ/denglu jz_sqzhuye jz_sqzhuye.yidenglu=shequ/yi jz_sqzhuye.weidenglu=shequ/wei jz_sqzhuye.denglu_ID=shequ/ID
shequ/ID UILabel
shequ/yi
shequ/wei BoxCollider sqfw_denglu sqfw_denglu.shequ=shequ sqfw_denglu.dengluye=""UI Root_Login""
";

	public AccountTests()
	{
		StartServer();
		Load(Scene);
		// Lets the scripts' start-up work finish, so each test begins from a settled scene.
		Player.RunUntilIdle();
	}

	/// <summary>
	/// Sets the input's value directly, as if typed; nothing runs, so the value only matters once a
	/// later Click runs the scripts.
	/// </summary>
	void Type(string path, string value) { Get<UIInput>(path).value = value; }

	/// <summary>
	/// Fills both log-in fields and taps the button; Click runs until idle, so the server round
	/// trip and any page switch are finished when this returns. The log-in page must be visible,
	/// because Click finds the button with GameObject.Find, which skips hidden objects.
	/// </summary>
	void LogIn(string user, string pwd)
	{
		Type("UI Root_Login/user", user);
		Type("UI Root_Login/pwd", pwd);
		Click("UI Root_Login/Button_Login");
	}

	/// <summary>
	/// Reads person.xml from this test's data folder; File.ReadAllText throws if no login wrote it,
	/// which is why the failure tests check File.Exists instead.
	/// </summary>
	string Person() { return File.ReadAllText(Path.Combine(data, "person.xml")); }

	/// <summary>
	/// The log-in page is hidden first because it starts visible, and ShowMsg is sent to
	/// grzx/grzx_pdsfdl before the tap. After logging in, the header shows the user with a
	/// full-width colon, the account part is visible, and person.xml holds the name and the
	/// logged-in flag but not the password.
	/// </summary>
	[Fact]
	public void AC1_LogInFromThePersonalCentreGoesBackThere()
	{
		Show("UI Root_Login", false);
		Show("grzx");
		Go("grzx/grzx_pdsfdl").SendMessage("ShowMsg");
		Click("grzx/dl");
		LogIn("demo_user", "demo123");

		Assert.Null(GameObject.Find("UI Root_Login"));
		Assert.Equal("ID：demo_user", Text("grzx/ID"));
		Assert.NotNull(GameObject.Find("grzx/zh"));
		Assert.Contains("<username>demo_user</username>", Person());
		Assert.Contains("<shifoudl>1</shifoudl>", Person());
		Assert.DoesNotContain("demo123", Person());
		Assert.True(Get<Person_Msg>("panduandenglu").shifoudenglu);
		NoErrors();
	}

	/// <summary>
	/// The same log-in returns to whichever page opened it, first bangbang and then shequ. Both
	/// headers expect an ASCII colon, unlike grzx's full-width one, and shequ's log-in button is
	/// hidden once logged in.
	/// </summary>
	[Fact]
	public void AC1_LogInReturnsToQuestionsOrCommunityAsTheOpenerAsked()
	{
		Show("UI Root_Login", false);
		Show("bangbang");
		Click("bangbang/dl");
		LogIn("demo_user", "demo123");
		Assert.Equal("ID:demo_user", Text("bangbang/ID"));

		// Hiding bangbang leaves shequ as the only opener visible for the second log-in.
		Show("bangbang", false);
		Show("shequ");
		Click("shequ/wei");
		LogIn("demo_user", "demo123");
		Assert.Equal("ID:demo_user", Text("shequ/ID"));
		Assert.Null(GameObject.Find("shequ/wei"));
		NoErrors();
	}

	/// <summary>
	/// Three refusals in order, each shown in the log-in page's label: an empty password, a wrong
	/// password, and the right password with the player offline. None may write person.xml or leave
	/// the log-in page.
	/// </summary>
	[Fact]
	public void AC1_LogInRefusesEmptyFieldsAWrongPasswordAndNoNetwork()
	{
		LogIn("demo_user", "");
		Assert.Equal("用户名或密码不能为空", Text("UI Root_Login/tishi/Label"));
		LogIn("demo_user", "wrong");
		Assert.Equal("用户名或密码错误", Text("UI Root_Login/tishi/Label"));
		// Offline is set only after the wrong-password try, so that try still reaches the server
		// and gets its refusal.
		Player.Offline = true;
		LogIn("demo_user", "demo123");
		Assert.Equal("请检查网络", Text("UI Root_Login/tishi/Label"));
		Assert.False(File.Exists(Path.Combine(data, "person.xml")));
		Assert.NotNull(GameObject.Find("UI Root_Login"));
	}

	/// <summary>
	/// Back by the button goes to zhujiemian; back by Escape after opening the log-in from grzx
	/// returns to grzx, so the back target follows the opener.
	/// </summary>
	[Fact]
	public void AC1_BackFromLogInByButtonAndByTheBackKey()
	{
		Click("UI Root_Login/back");
		Assert.NotNull(GameObject.Find("zhujiemian"));
		Assert.Null(GameObject.Find("UI Root_Login"));

		Show("zhujiemian", false);
		Show("grzx");
		Click("grzx/dl");
		// Click runs until idle by itself, but a key press is followed by an explicit run so the
		// handler's effects are in place before the asserts.
		Player.Key(KeyCode.Escape);
		Player.RunUntilIdle();
		Assert.NotNull(GameObject.Find("grzx"));
		Assert.Null(GameObject.Find("UI Root_Login"));
	}

	[Fact]
	public void AC2_RegisterLogsTheNewUserInAndTheServerKeepsIt()
	{
		Click("UI Root_Login/regit");
		Type("UI Root_zhuce/user", "newbie");
		Type("UI Root_zhuce/mail", "newbie@mail.example");
		Type("UI Root_zhuce/pwd", "pass1234");
		Click("UI Root_zhuce/Button_zhuce");

		Assert.NotNull(GameObject.Find("zhujiemian"));
		Assert.Null(GameObject.Find("UI Root_zhuce"));
		Assert.Equal("newbie", Get<Person_Msg>("panduandenglu").username);
		Assert.Contains("<username>newbie</username>", Person());
		Assert.DoesNotContain("pass1234", Person());
		Assert.Contains("200", Post("type", "Login", "uid", "newbie", "pwd", "pass1234"));
		NoErrors();
	}

	/// <summary>
	/// Each Try breaks one rule while the others stay valid: a 2-character name, a mail with no dot
	/// after the @, a 4-character password, and a name the seed already holds. The message must
	/// appear in the register page's label, and nothing is written to person.xml.
	/// </summary>
	[Fact]
	public void AC2_RegisterChecksTheFieldsAndRefusesAnExistingUser()
	{
		Click("UI Root_Login/regit");
		// All three fields are typed afresh each time, so a bad value from the previous case is
		// not carried forward.
		void Try(string user, string mail, string pwd, string expected)
		{
			Type("UI Root_zhuce/user", user);
			Type("UI Root_zhuce/mail", mail);
			Type("UI Root_zhuce/pwd", pwd);
			Click("UI Root_zhuce/Button_zhuce");
			Assert.Equal(expected, Text("UI Root_zhuce/tishi/Label"));
		}
		Try("ab", "a@b.cn", "pass1234", "用户名为大于三位数的数字字母");
		Try("newbie", "ab@cn", "pass1234", "邮箱格式不符");
		Try("newbie", "a@b.cn", "1234", "密码为大于5位数的数字字母");
		Try("demo_user", "a@b.cn", "pass1234", "用户已存在");
		Assert.False(File.Exists(Path.Combine(data, "person.xml")));
	}

	/// <summary>
	/// For each opener the chain is opener, log-in, register; Escape on the register page must skip
	/// the log-in page and return to the opener. Each pass hides its page again, so the next opener
	/// starts alone.
	/// </summary>
	[Fact]
	public void AC2_BackKeyOnRegisterReturnsToThePageThatAsked()
	{
		Show("UI Root_Login", false);
		void Back(string page, string button)
		{
			Show(page);
			Click(page + "/" + button);
			Click("UI Root_Login/regit");
			Player.Key(KeyCode.Escape);
			Player.RunUntilIdle();
			Assert.NotNull(GameObject.Find(page));
			Assert.Null(GameObject.Find("UI Root_zhuce"));
			Show(page, false);
		}
		Back("grzx", "dl");
		Back("shequ", "wei");
		NoErrors();
	}

	/// <summary>
	/// User and mail must match the stored account; after the check the title changes, the hidden
	/// new-password fields become typeable, and saving closes the page. Logging in with the new
	/// password proves the server replaced the old one.
	/// </summary>
	[Fact]
	public void AC3_ForgottenPasswordIsChangedAndTheNewOneLogsIn()
	{
		Click("UI Root_Login/wangji");
		Type("UI Root_wangji/user", "demo_user");
		Type("UI Root_wangji/mail", "demo@mail.example");
		Click("UI Root_wangji/chushihua");
		Assert.Equal("修改密码", Text("UI Root_wangji/title"));
		Type("UI Root_wangji/mima", "brandnew1");
		Type("UI Root_wangji/mima2", "brandnew1");
		Click("UI Root_wangji/xiugai");

		Assert.Null(GameObject.Find("UI Root_wangji"));
		LogIn("demo_user", "brandnew1");
		Assert.NotNull(GameObject.Find("zhujiemian"));
		NoErrors();
	}

	/// <summary>
	/// A mail that does not match gives the failure message and leaves xiugai hidden. With the
	/// right mail, mismatched passwords and then a short second one are each refused with their own
	/// message. The direct Post with brandnew1 expects 300 rather than the 200 a real change would
	/// give, so no refused change reached the server.
	/// </summary>
	[Fact]
	public void AC3_ForgottenPasswordRefusesAWrongMailAndBadNewPasswords()
	{
		Click("UI Root_Login/wangji");
		Type("UI Root_wangji/user", "demo_user");
		Type("UI Root_wangji/mail", "other@mail.example");
		Click("UI Root_wangji/chushihua");
		Assert.Equal("验证失败请重新输入", Text("UI Root_wangji/tishi"));
		Assert.Null(GameObject.Find("UI Root_wangji/xiugai"));

		Type("UI Root_wangji/mail", "demo@mail.example");
		Type("UI Root_wangji/user", "demo_user");
		Click("UI Root_wangji/chushihua");
		Type("UI Root_wangji/mima", "brandnew1");
		Type("UI Root_wangji/mima2", "brandnew2");
		Click("UI Root_wangji/xiugai");
		Assert.Equal("两次输入不一致", Text("UI Root_wangji/tishi"));
		Type("UI Root_wangji/mima2", "short");
		Click("UI Root_wangji/xiugai");
		Assert.Equal("请输入六位以上字母数字", Text("UI Root_wangji/tishi"));
		Assert.Contains("300", Post("type", "Login", "uid", "demo_user", "pwd", "brandnew1"));

		Click("UI Root_wangji/fanhui");
		Assert.NotNull(GameObject.Find("UI Root_Login"));
	}

	/// <summary>
	/// city_tranform.xml is created only to see log-out delete it. Log-out from grzx clears the
	/// flag in Person_Msg and person.xml and swaps grzx back to its log-in button.
	/// </summary>
	[Fact]
	public void AC4_LogOutClearsTheStateAndThePersonalCentreHeader()
	{
		LogIn("demo_user", "demo123");
		File.WriteAllText(Path.Combine(data, "city_tranform.xml"), "<x/>");
		Show("zhujiemian", false);
		Show("grzx");
		Go("grzx/grzx_pdsfdl").SendMessage("ShowMsg");
		Click("grzx/zh/tuichu");

		Assert.False(Get<Person_Msg>("panduandenglu").shifoudenglu);
		Assert.Contains("<shifoudl>0</shifoudl>", Person());
		Assert.False(File.Exists(Path.Combine(data, "city_tranform.xml")));
		Assert.NotNull(GameObject.Find("grzx/dl"));
		Assert.Null(GameObject.Find("grzx/zh"));
		NoErrors();
	}

	[Fact]
	public void AC5_SignInServicesLogTheirAccountIn()
	{
		foreach (var service in new[] { "qq", "wx" })
		{
			Show("zhujiemian", false);
			Show("UI Root_Login");
			Click("UI Root_Login/" + service);
			var user = Get<Person_Msg>("panduandenglu").username;
			Assert.NotEmpty(user);
			Assert.Contains("<username>" + user + "</username>", Person());
			Assert.NotNull(GameObject.Find("zhujiemian"));
			Assert.Null(GameObject.Find("UI Root_Login"));
		}
		NoErrors();
	}

	/// <summary>
	/// wb is tried offline: the error appears on the log-in page and zhujiemian stays hidden.
	/// </summary>
	[Fact]
	public void AC5_SignInWithoutNetworkShowsTheError()
	{
		Player.Offline = true;
		Click("UI Root_Login/wb");
		Assert.Equal("网络错误", Text("UI Root_Login/tishi/Label"));
		Assert.Null(GameObject.Find("zhujiemian"));
	}
}
