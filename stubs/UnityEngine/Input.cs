// Stand-in for Unity's Input and Time. The host (Host.cs) sets what the player would read from the
// device: held keys and buttons, axes, taps, acceleration; the frame advances the time.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public sealed class Gyroscope
	{
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
	}

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>(), down = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool tapped, tapThisFrame;
		static Gyroscope mGyro = new Gyroscope();

		public static Vector3 acceleration { get; internal set; }

		public static Gyroscope gyro { get { return mGyro; } }

		public static bool GetKey(string name) { return held.Contains(name); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString().ToLowerInvariant()); }

		/// <summary>A button is down while it is held, or while its axis is away from 0, as an axis key is.</summary>
		public static bool GetButton(string buttonName) { return held.Contains(buttonName) || GetAxis(buttonName) != 0f; }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && tapThisFrame; }

		internal static void Reset()
		{
			held.Clear(); pressed.Clear(); down.Clear(); axes.Clear();
			tapped = tapThisFrame = false;
			acceleration = Vector3.zero;
			mGyro = new Gyroscope();
		}

		/// <summary>Keys pressed and taps made since the last frame count as down in the coming one.</summary>
		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			tapThisFrame = tapped;
			tapped = false;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}
