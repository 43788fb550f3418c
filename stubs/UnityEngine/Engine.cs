// Stand-in for Unity's plain engine types and services: values (Vector, Color, Rect), Application,
// Debug, Time, Screen, Random, Input with the device's keys and GPS (DEVICE_LOCATION), textures, attributes.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 operator -(Vector3 v) { return new Vector3(-v.x, -v.y, -v.z); }
		/// <summary>
		/// Parts print in the default float format; Unity prints each part with fixed decimals.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color gray { get { return grey; } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color c && this == c; }
		public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect p, Rect q) { return p.x == q.x && p.y == q.y && p.width == q.width && p.height == q.height; }
		public static bool operator !=(Rect p, Rect q) { return !(p == q); }
		public override bool Equals(object o) { return o is Rect r && this == r; }
		public override int GetHashCode() { return (x, y, width, height).GetHashCode(); }
	}

	public class Texture : Object { }

	/// <summary>A picture: the bytes it was loaded from (no decoding; nothing is drawn here).</summary>
	public class Texture2D : Texture
	{
		public readonly byte[] data;
		public Texture2D(byte[] data) { this.data = data; }
		/// <summary>
		/// Gives back the loaded bytes as they are; Unity encodes the texture's pixels.
		/// </summary>
		public byte[] EncodeToPNG() { return data; }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>The folder from the setting APP_DATA, else a folder under the temp dir.</summary>
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("APP_DATA") ?? Path.Combine(Path.GetTempPath(), "app-data");
				Directory.CreateDirectory(path);
				return path;
			}
		}
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }
		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
		public static NetworkReachability internetReachability
		{
			get { return Player.Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}
		/// <summary>A browser or a phone call is a device: the URL is printed and recorded.</summary>
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); Player.OpenedUrls.Add(url); }
		public static void Quit() { Console.WriteLine("[Quit]"); Player.QuitCalled = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Player.FrameTime; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 720 by 1280 here; Unity reports the real screen.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static readonly LocationService location = new LocationService();
		public static bool GetKey(KeyCode key) { return Player.keys.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && Player.pressed; }
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? Player.pointerDeltaX : 0; }
		/// <summary>
		/// Only x is set, from the pointer; y and z stay 0, unlike Unity's full pointer position.
		/// </summary>
		public static Vector3 mousePosition { get { return new Vector3(Player.pointerX, 0, 0); } }

		/// <summary>The device position from the setting DEVICE_LOCATION ("lat,lng"); null when unset.</summary>
		internal static double[] DevicePosition()
		{
			var s = Environment.GetEnvironmentVariable("DEVICE_LOCATION");
			if (string.IsNullOrWhiteSpace(s)) return null;
			var p = s.Split(',');
			return new[] { double.Parse(p[0], CultureInfo.InvariantCulture), double.Parse(p[1], CultureInfo.InvariantCulture) };
		}
	}

	public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

	public struct LocationInfo
	{
		public float latitude, longitude;
		public double timestamp;
	}

	public class LocationService
	{
		bool started;
		public bool isEnabledByUser { get { return Input.DevicePosition() != null; } }
		public LocationServiceStatus status
		{
			// Status goes straight from Stopped to Running or Failed; Unity passes through
			// Initializing first.
			get { return !started ? LocationServiceStatus.Stopped : Input.DevicePosition() != null ? LocationServiceStatus.Running : LocationServiceStatus.Failed; }
		}
		public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters) { started = true; }
		public void Stop() { started = false; }
		public LocationInfo lastData
		{
			get
			{
				var p = Input.DevicePosition();
				return p == null ? new LocationInfo() : new LocationInfo { latitude = (float)p[0], longitude = (float)p[1], timestamp = Player.time };
			}
		}
	}

	/// <summary>Unity 3's location API, on the same device position.</summary>
	public static class iPhoneSettings
	{
		public static void StartLocationServiceUpdates() { Input.location.Start(10, 10); }
		public static LocationServiceStatus locationServiceStatus { get { return Input.location.status; } }
	}

	public static class iPhoneInput
	{
		public static LocationInfo lastLocation { get { return Input.location.lastData; } }
	}
}
