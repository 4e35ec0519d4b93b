using System;
using com.zalnemex.samovr.engine;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scene as the engine would, and sets every engine static back after a test.</summary>
public abstract class EngineTest : IDisposable
{
	protected static Program.Scene Started()
	{
		Program.Scene scene = Program.Build();
		Program.Send(scene, "Awake");
		Program.Send(scene, "Start");
		return scene;
	}

	/// <summary>A frame: phone x y z, Horizontal, Vertical, Jump, Mouse X, Mouse Y; missing numbers are 0.</summary>
	protected static void Frame(Program.Scene scene, params float[] input)
	{
		Array.Resize(ref input, 8);
		Program.Frame(scene, input);
	}

	protected static T Get<T>(GameObject gameObject) where T : Component
	{
		return (T)gameObject.GetComponent(typeof(T));
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 4);
		Assert.Equal(expected.y, actual.y, 4);
		Assert.Equal(expected.z, actual.z, 4);
	}

	protected static void Near(Quaternion expected, Quaternion actual)
	{
		Near(new Vector3(expected.x, expected.y, expected.z), new Vector3(actual.x, actual.y, actual.z));
		Assert.Equal(expected.w, actual.w, 4);
	}

	public void Dispose()
	{
		foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" })
			Input.SetAxis(axis, 0);
		Input.SetButton("Jump", false);
		OVRSensor.SetOrientation(0, 0, 0);
		Application.platform = RuntimePlatform.Android;
		GVRStereoConfig.LensCorrection = true;
		SystemInfo.supportsImageEffects = true;
		Screen.showCursor = true;
		Screen.lockCursor = false;
	}
}
