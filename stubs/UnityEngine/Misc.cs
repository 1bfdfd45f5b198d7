// Stand-in for UnityEngine's Time, Application, Debug, Input (values set by the host) and inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string LastOpenedURL;
		/// <summary>
		/// Uses GAME_SAVE_DIR, or a save folder under the working directory, and creates it on each
		/// read, whereas Unity returns its own per-platform application data folder.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "save");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		/// <summary>
		/// Only records the URL for the host to check, and nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { LastOpenedURL = url; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine("[Log] " + message); }
		public static void LogException(Exception e) { Host.Errors.Add(e); Console.Out.WriteLine("[Exception] " + e); }
	}

	public enum KeyCode { None = 0, B = 98 }

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static int touchCount;
		static List<Touch> touches = new List<Touch>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static void SetTouch(Touch t) { touches.Add(t); }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static void SetKey(KeyCode k, bool down) { if (down) keys.Add(k); else keys.Remove(k); }
		public static bool GetKey(KeyCode k) { return keys.Contains(k); }
		internal static void Reset() { mousePosition = Vector3.zero; touchCount = 0; touches.Clear(); keys.Clear(); }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
