/*
 * Checks the drawing done by Program.Frame through each eye. Each screen half must come from a
 * texture cleared to that eye camera's background colour, through the eye's distortion material
 * carrying its lens values. The tests also cover turning lens correction or image-effect support
 * off.
 */
using UnityEngine;
using Xunit;

/// <summary>Drawing each eye through the lens distortion (GVREye, GVRDistortion).</summary>
public class DrawingTests : EngineTest
{
	[Fact]
	public void EachHalfOfTheScreenIsDrawnFromTheClearedEyeTextureThroughTheLens()
	{
		Program.Scene scene = Started();
		Frame(scene);
		for (int i = 0; i < 2; i++)
		{
			RenderTexture half = scene.Halves[i];
			GVRDistortion distortion = Get<GVRDistortion>(scene.Eyes[i]);
			// The source is not the view the frame handed in, but a texture the eye cleared
			// itself.
			Assert.NotSame(scene.Views[i], half.drawnFrom);
			Assert.Equal(scene.Eyes[i].camera.backgroundColor, half.drawnFrom.clearedTo);
			Assert.Same(distortion.material, half.drawnWith);
			Assert.Equal(distortion.LensCenter, half.drawnWith.GetVector("_LensCenter"));
			Assert.Equal(distortion.Scale, half.drawnWith.GetVector("_scale"));
			Assert.Equal(distortion.InverseScale, half.drawnWith.GetVector("_inverse_scale"));
			Assert.Equal(distortion.DistortionK, half.drawnWith.GetVector("_distortionK"));
		}
	}

	[Fact]
	public void WithoutLensCorrectionTheScreenGetsAPlainCopy()
	{
		// A static setting; EngineTest.Dispose sets it back to true after the test.
		GVRStereoConfig.LensCorrection = false;
		Program.Scene scene = Started();
		Frame(scene);
		Assert.Null(scene.Halves[0].drawnWith);
		Assert.Equal(scene.Eyes[0].camera.backgroundColor, scene.Halves[0].drawnFrom.clearedTo);
	}

	[Fact]
	public void WithoutImageEffectsTheDistortionDisablesItself()
	{
		// Read during startup, so it is set before Started; Dispose restores it afterwards.
		SystemInfo.supportsImageEffects = false;
		Program.Scene scene = Started();
		Assert.False(Get<GVRDistortion>(scene.Eyes[0]).enabled);
	}
}
