// Stand-in for Unity's Input, KeyCode, PlayerPrefs (kept in memory), Random and Application.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
		Joystick1Button0,
		Joystick1Button1,
		Joystick1Button2,
		Joystick1Button3,
		Joystick1Button4,
		Joystick1Button5,
		Joystick1Button6,
		Joystick1Button7,
		Joystick1Button8,
		Joystick1Button9
	}

	public static class Input
	{
		// True for the keys the host pressed in this frame.
		public static bool GetKeyDown (KeyCode key)
		{
			// A key listed in two frames in a row reads as down in both in this stub, unlike
			// Unity, which reports it only in the frame it is first pressed.
			return EngineLoop.keys.Contains(key);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt (string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString (string key)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll ()
		{
			prefs.Clear();
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// The upper bound is excluded.
		public static int Range (int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		// This machine's platform.
		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}
	}
}
