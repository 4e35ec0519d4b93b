/*
 * Checks the stereo rig after startup and through frames. Awake must fill the static optics in
 * GVRStereoConfig, and Start must give each eye camera its field of view, aspect, off-centre
 * projection and distortion values. Update must turn EyeCenter from the sensor and place the eyes
 * half the interpupillary distance either side. The tests also cover the IPD switch, the editor's
 * manual rotation, scaled heads and a missing eye.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The optics, the eye rig, head tracking and the IPD switch (GVRStereoConfig, GVRFace).</summary>
public class StereoTests : EngineTest
{
	[Fact]
	public void AwakeFillsTheOptics()
	{
		Started();
		// 0.8889 is 960 / 1080, the size of each eye's render texture.
		Assert.Equal(0.8889f, GVRStereoConfig.Aspect, 4);
		Assert.Equal(-0.0391f, GVRStereoConfig.LensOffsetLeft, 4);
		// The lenses sit symmetrically: the right offset is the left one negated.
		Assert.Equal(-GVRStereoConfig.LensOffsetLeft, GVRStereoConfig.LensOffsetRight);
		Assert.Equal(1.1f, GVRStereoConfig.DistortionScale);
		Assert.Equal(0.064f, GVRStereoConfig.InterpupillaryDistance);
		Assert.Equal(95f, GVRStereoConfig.YFov);
	}

	[Fact]
	public void StartGivesEachEyeItsProjectionAndDistortion()
	{
		Program.Scene scene = Started();
		float[] offsets = { GVRStereoConfig.LensOffsetLeft, GVRStereoConfig.LensOffsetRight };
		for (int i = 0; i < 2; i++)
		{
			Camera camera = scene.Eyes[i].camera;
			GVRDistortion distortion = Get<GVRDistortion>(scene.Eyes[i]);
			Assert.Equal(95f, camera.fov);
			Assert.Equal(GVRStereoConfig.Aspect, camera.aspect);
			// The projection's row 0, column 2 entry holds the eye's lens offset negated, which
			// shifts each eye's frustum sideways.
			Assert.Equal(-offsets[i], camera.projectionMatrix[0, 2], 5);
			Assert.Equal(0.5f + offsets[i], distortion.LensCenter.x);
			Assert.Equal(0.4545f, distortion.Scale.x, 4);
			// Each y value differs from its x value by the aspect: 0.4545 × 0.8889 ≈ 0.4040, and 2
			// / 0.8889 = 2.25.
			Assert.Equal(0.4040f, distortion.Scale.y, 4);
			Assert.Equal(2f, distortion.InverseScale.x);
			Assert.Equal(2.25f, distortion.InverseScale.y, 4);
			Assert.Equal(new Vector4(1, 0.06f, 0.07f, 0), distortion.DistortionK);
		}
	}

	[Fact]
	public void UpdateTurnsTheHeadBySensorAndPlacesTheEyesHalfTheIPDApart()
	{
		Program.Scene scene = Started();
		// A first frame at rest records a zero reading before the frame under test.
		Frame(scene, 0, 0, 0);
		Frame(scene, 10, -5, 20);
		// One sensor reading a frame: the filter's window holds four zeros and this frame's reading.
		Near(Quaternion.Euler(new Vector3(-9.7836f, 4.8918f, 19.5672f)), scene.EyeCenter.transform.localRotation);
		// Each eye sits half of 0.064 metres, 0.032, either side of the centre.
		Assert.Equal(new Vector3(-0.032f, 0, 0), scene.Eyes[0].transform.localPosition);
		Assert.Equal(new Vector3(0.032f, 0, 0), scene.Eyes[1].transform.localPosition);
	}

	[Fact]
	public void IPDSwitchPutsTheEyesAtTheCentreAndBack()
	{
		Program.Scene scene = Started();
		GVRFace face = Get<GVRFace>(scene.Head);
		face.IPDDisable();
		Frame(scene);
		Assert.Equal(Vector3.zero, scene.Eyes[0].transform.localPosition);
		Assert.Equal(Vector3.zero, scene.Eyes[1].transform.localPosition);
		face.IPDEnable();
		Frame(scene);
		Assert.Equal(0.032f, scene.Eyes[1].transform.localPosition.x);
	}

	[Fact]
	public void InTheEditorTheHeadTakesTheManualRotation()
	{
		Program.Scene scene = Started();
		Application.platform = RuntimePlatform.WindowsEditor;
		Get<GVRFace>(scene.Head).ManualHeadRotationForEditorInDeg = new Vector3(0, 30, 0);
		Frame(scene, 10, 10, 10);
		// In the editor the phone's 10 10 10 is ignored, and a 30-degree yaw turns forward to (sin
		// 30, 0, cos 30) = (0.5, 0, 0.866).
		Near(new Vector3(0.5f, 0, 0.8660f), scene.EyeCenter.transform.localRotation * Vector3.forward);
	}

	[Fact]
	public void RealScaleKeepsTheEyeSpacingInMetres()
	{
		Program.Scene scene = Started();
		scene.Head.transform.localScale = new Vector3(2, 2, 2);
		Frame(scene);
		// With the Head scaled by 2, the local offset halves to 0.016, which keeps the eyes 0.064
		// metres apart in the world.
		Assert.Equal(-0.016f, scene.Eyes[0].transform.localPosition.x);
	}

	[Fact]
	public void AMissingEyeCameraIsLoggedAndUpdateDoesNothing()
	{
		Program.Scene scene = Program.Build();
		// Renaming the right eye means no child named RightEye is left under EyeCenter.
		scene.Eyes[1].name = "ThirdEye";
		TextWriter error = Console.Error;
		StringWriter log = new StringWriter();
		// Debug.LogWarning writes to Console.Error, so the warnings land in this writer.
		Console.SetError(log);
		try
		{
			Program.Send(scene, "Awake");
			Program.Send(scene, "Start");
			Frame(scene, 10, 10, 10);
		}
		finally
		{
			// Restores the real error stream even if a send throws, so later tests log as usual.
			Console.SetError(error);
		}
		Assert.Equal(2, Regex.Matches(log.ToString(), "Eye not set").Count);
		// The Head stays unturned despite the phone reading 10, 10, 10.
		Assert.Equal(Quaternion.identity, scene.EyeCenter.transform.localRotation);
	}
}
