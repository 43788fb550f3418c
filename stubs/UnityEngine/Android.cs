// Stand-in for the Android side that UnitySocial calls through AndroidJavaClass: the current activity
// is a plain device / sign-in / billing stand-in that calls back as the native side would, with
// UnitySendMessage(handler, method, message) delivered on the next frame.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public virtual void Call(string methodName, params object[] args)
		{
			throw new InvalidOperationException("no Java method " + methodName);
		}
		public virtual T Call<T>(string methodName, params object[] args)
		{
			throw new InvalidOperationException("no Java method " + methodName);
		}
		public virtual T GetStatic<T>(string fieldName)
		{
			throw new InvalidOperationException("no Java field " + fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public override T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)new AndroidActivity();
			return base.GetStatic<T>(fieldName);
		}
	}

	/// <summary>The activity stand-in. Sign-in succeeds with a stand-in open id; payment stays unpaid;
	/// the device position comes from DEVICE_LOCATION.</summary>
	public sealed class AndroidActivity : AndroidJavaObject
	{
		/// <summary>The last payment asked for: method and its arguments.</summary>
		public static string LastPayment;

		static void UnitySendMessage(string handler, string method, string message)
		{
			Player.Post(() =>
			{
				var target = GameObject.Find(handler);
				if (target == null) Player.Fail("UnitySendMessage: object " + handler + " not found");
				else target.SendMessage(method, message);
			});
		}

		public override void Call(string methodName, params object[] args)
		{
			switch (methodName)
			{
				case "getLocation":
					var p = Input.DevicePosition();
					if (p == null) UnitySendMessage((string)args[0], (string)args[2], "location unavailable");
					else UnitySendMessage((string)args[0], (string)args[1],
						"Longitude=" + p[1].ToString(CultureInfo.InvariantCulture) + "&Latitude=" + p[0].ToString(CultureInfo.InvariantCulture));
					break;
				case "qqLogin":
				case "wbLogin":
					SignIn(methodName, (string)args[1], (string)args[2]);
					break;
				case "wxLogin":
					SignIn(methodName, (string)args[2], (string)args[3]);
					break;
				case "wxPay":
				case "aliPay":
					LastPayment = methodName + "(" + string.Join(", ", args) + ")";
					Console.WriteLine("[billing stand-in] " + LastPayment + ": unpaid");
					break;
				case "AlertView":
					var alert = args[0] + ": " + args[1];
					Console.WriteLine("[alert] " + alert);
					Player.Alerts.Add(alert);
					break;
				case "takePhoto":
					var path = Path.Combine(Application.persistentDataPath, "photo.png");
					File.WriteAllBytes(path, BlankPng);
					UnitySendMessage((string)args[0], (string)args[1], path);
					break;
				default:
					base.Call(methodName, args);
					break;
			}
		}

		public override T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "getPushId") return (T)(object)"stand-in-push-id";
			return base.Call<T>(methodName, args);
		}

		/// <summary>The sign-in service's reply carries the open id after "&amp;openid".</summary>
		static void SignIn(string service, string handler, string callback)
		{
			UnitySendMessage(handler, callback, "ret=0&nickname=stand-in&openid=" + service.Replace("Login", "") + "-stand-in-openid");
		}

		/// <summary>A blank 1x1 PNG: the placeholder photo.</summary>
		public static readonly byte[] BlankPng = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
	}
}
