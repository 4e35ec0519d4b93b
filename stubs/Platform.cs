// Stand-in for the Unity engine's device and platform classes (Input, Screen, Application, Debug): the
// host plays the joypad and mouse with SetAxis and SetButton, and the log goes to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		private static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButton(string buttonName)
		{
			bool down;
			buttons.TryGetValue(buttonName, out down);
			return down;
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetButton(string buttonName, bool down)
		{
			buttons[buttonName] = down;
		}
	}

	public static class Screen
	{
		public static bool showCursor = true;
		public static bool lockCursor;
	}

	public enum RuntimePlatform
	{
		Android,
		WindowsEditor
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
