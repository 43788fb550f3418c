// The start: builds the opening screen's objects with the real scripts (Unity's part), runs their
// Start code against the server stand-in (update check, region, login state), then logs in through
// denglu with the given user name and password and prints what the scripts set.
// Usage: dotnet run --project example -- <user> <password>   (server: dotnet run --project stubs/server)
using UnityEngine;

if (args.Length < 2) { Console.WriteLine("usage: dotnet run --project example -- <user> <password>"); return 2; }

Player.Load(@"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
!gengxin
gengxin/xinxi UILabel
gengxin/Button_gengxin BoxCollider dakai_gengxin
!wangluo UILabel
!xgdz
xgdz/tsldz UILabel
banben gengxin_banben gengxin_banben.gengxin=gengxin gengxin_banben.BUtton_gengxin=gengxin/Button_gengxin gengxin_banben.gengxin_xinxi=gengxin/xinxi gengxin_banben.wangl_tishi=wangluo gengxin_banben.xgdz=xgdz
!zhujiemian
""UI Root_Login""
""UI Root_Login/user"" UIInput
""UI Root_Login/pwd"" UIInput
!""UI Root_Login/tishi""
""UI Root_Login/tishi/Label"" UILabel
""UI Root_Login/Button_Login"" BoxCollider denglu denglu.yonghuming=""UI Root_Login/user"" denglu.mima=""UI Root_Login/pwd"" denglu.tishi=""UI Root_Login/tishi"" denglu.tishimeirong=""UI Root_Login/tishi/Label"" denglu.denglujiemian=""UI Root_Login"" denglu.zhujiemian=zhujiemian
");
Player.RunUntilIdle();

void Show(string path)
{
	var go = Player.Scene(path);
	var label = go.GetComponent<UILabel>();
	Console.WriteLine("  " + path + (go.activeInHierarchy ? " (shown)" : " (hidden)") + (label != null ? ": " + label.text : ""));
}

var region = Player.Scene("quanjudizhi_xinxi").GetComponent<diqu_xinxi>();
Console.WriteLine("After start:");
Console.WriteLine("  region: " + region.sheng + " " + region.shi + " " + region.xian);
foreach (var p in new[] { "gengxin", "gengxin/xinxi", "wangluo", "xgdz/tsldz" }) Show(p);

Player.Scene("UI Root_Login/user").GetComponent<UIInput>().value = args[0];
Player.Scene("UI Root_Login/pwd").GetComponent<UIInput>().value = args[1];
Player.Click(Player.Scene("UI Root_Login/Button_Login"));
Player.RunUntilIdle();

// Judged by what denglu did on this run: a login left over in person.xml doesn't count.
var loggedIn = !Player.Scene("UI Root_Login").activeSelf && Player.Scene("zhujiemian").activeSelf;
var person = Player.Scene("panduandenglu").GetComponent<Person_Msg>();
Console.WriteLine("After login:");
Console.WriteLine("  logged in: " + loggedIn + (loggedIn ? ", user: " + person.username : ""));
foreach (var p in new[] { "UI Root_Login/tishi/Label", "UI Root_Login", "zhujiemian" }) Show(p);
return loggedIn ? 0 : 1;
