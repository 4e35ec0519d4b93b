using UnityEngine;

[System.Serializable]
public enum DeviceType {
	GALAXYS4
}

[System.Serializable]
public class GVRStereoConfig : MonoBehaviour
{
	private DeviceType device = DeviceType.GALAXYS4;
	private int deviceVer = 1;
	
	[System.NonSerialized]
	public static bool LensCorrection = true;
	[System.NonSerialized]
	public static float YFov;
	[System.NonSerialized]
	public static float Aspect;
	[System.NonSerialized]
	public static float InterpupillaryDistance;
	[System.NonSerialized]
	public static float HResolution;
	[System.NonSerialized]
	public static float VResolution;
	[System.NonSerialized]
	public static float HScreenSize;
	[System.NonSerialized]
	public static float VScreenSize;
	[System.NonSerialized]
	public static float EyeToScreenDistance;
	[System.NonSerialized]
	public static float LensSeparationDistance;
	[System.NonSerialized]
	public static float LeftEyeOffset;
	[System.NonSerialized]
	public static float RightEyeOffset;
	[System.NonSerialized]
	public static float DistK0;
	[System.NonSerialized]
	public static float DistK1;
	[System.NonSerialized]
	public static float DistK2;
	[System.NonSerialized]
	public static float DistK3;
	[System.NonSerialized]
	public static float DistortionScale;
	[System.NonSerialized]
	public static float LensOffsetLeft;
	[System.NonSerialized]
	public static float LensOffsetRight;
	
	/// <summary>
	/// Fills the static optics values from deviceVer; index 1 is used as set, and unknown indices
	/// leave values unset.
	/// </summary>
	public virtual void Awake ()
	{
		if (device == DeviceType.GALAXYS4)
		{
			//Based on field measurement
			if (deviceVer == 0) //For Galaxy S4
			{
				HResolution = 1920; //[px]
				VResolution = 1080; //[px]
				HScreenSize = 0.115f; //[m]
			}
			else if (deviceVer == 1) //For Galaxy S4
			{
				HResolution = 1920; //[px]
				VResolution = 1080; //[px]
				HScreenSize = 0.115f; //[m]
			}
			else if (deviceVer == 2) //For Note4
			{
				HResolution = 2560; //[px]
				VResolution = 1440; //[px]
				HScreenSize = 0.125f; //[m]
			}
			
			// Derives physical height from the pixel ratio; 0.115 m at 1920x1080 gives about
			// 0.0647 m.
			VScreenSize = HScreenSize / (HResolution / VResolution);
		}
		
		
		// Each eye gets half the screen width, so 0.0575 / 0.0647 gives about 0.889.
		Aspect = HScreenSize * 0.5f  / VScreenSize; //Aspect ratio of the eye's computations
		
		if (deviceVer == 0) //Galaxy 4
		{
			InterpupillaryDistance = 0.064f; //[m]
			EyeToScreenDistance = 0.041f; //Based on the 3D optics [m]
			LensSeparationDistance = 0.062f; //Based on the 3D optics [m]
			
			DistK0 = 1.0f;
			DistK1 = 0.06f;
			DistK2 = 0.07f;
			DistK3 = 0.000f;
			// Lens offset in normalized half-screen units; (0.02875 - 0.031) * 2 / 0.115 gives
			// about -0.039.
			LensOffsetLeft = (HScreenSize*0.25f - LensSeparationDistance * 0.5f) * 2 / HScreenSize;
			LensOffsetRight = -LensOffsetLeft;
			// Only this branch derives DistortionScale from the polynomial at the view edge; the
			// others set it to a fixed value.
			float r = Mathf.Pow(LensOffsetLeft, 2) + Mathf.Pow(1/Aspect, 2);
			DistortionScale = DistK0 + DistK1 * r + DistK2 * r*r + DistK3 * r*r*r;
		}
		else if (deviceVer == 1)
		{
			InterpupillaryDistance = 0.064f; //[m]
			EyeToScreenDistance = 0.041f; //Based on the 3D optics [m]
			LensSeparationDistance = 0.062f; //Based on the 3D optics [m]
			
			DistortionScale = 1.1f;
			DistK0 = 1.0f;
			DistK1 = 0.06f;
			DistK2 = 0.07f;
			DistK3 = 0.000f;
			LensOffsetLeft = (HScreenSize*0.25f - LensSeparationDistance * 0.5f) * 2 / HScreenSize;
			LensOffsetRight = -LensOffsetLeft;
		}
		else if (deviceVer == 2) //Note4
		{
			InterpupillaryDistance = 0.062f; //[m]
			EyeToScreenDistance = 0.062f; //Based on the 3D optics [m]
			LensSeparationDistance = 0.050f; //Based on the 3D optics [m]
			
			DistortionScale = 1.2f;
			DistK0 = 1.0f;
			DistK1 = 0.125f;
			DistK2 = 0.125f;
			DistK3 = 0.000f;
			LensOffsetLeft = (HScreenSize*0.25f - LensSeparationDistance * 0.5f) * 2 / HScreenSize;
			LensOffsetRight = -LensOffsetLeft;
		}
		
		// Applies to every device.
		YFov = 95.0f;
	}
}
