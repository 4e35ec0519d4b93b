/*
 * Holds one eye's lens distortion parameters and copies them into a shader material on request.
 * GVRFace fills LensCenter, Scale, InverseScale and DistortionK during setup, and GVREye fetches
 * the material each frame while lens correction is on.
 */
using UnityEngine;

[System.Serializable]
public class GVRDistortion : MonoBehaviour
{
	[HideInInspector] public Vector2 LensCenter = new Vector2(0.5f, 0.5f);
	[HideInInspector] public Vector2 ScreenCenter = new Vector2(0.25f, 0.5f);
	[HideInInspector] public Vector2 Scale = new Vector2(1.0f, 1.0f);
	[HideInInspector] public Vector2 InverseScale = new Vector2(1.0f, 1.0f);
	[HideInInspector] public Vector4 DistortionK = new Vector4(1.0f, 0.0f, 0.0f, 0.0f);
	[HideInInspector] public Vector4 ChromaticAberration = new Vector4(0.996f, -0.004f, 1.014f, 0.0f);
	
	public Material material;
	
	public virtual void Start ()
	{
		if (!SystemInfo.supportsImageEffects)
			enabled = false;
	}
	 
	/// <summary>
	/// Sets all six vectors on every call, so field edits take effect on the next render; assumes
	/// material has been assigned.
	/// </summary>
	public virtual Material GetMaterial ()
	{
		material.SetVector ("_chromaticAberration", ChromaticAberration);
		material.SetVector ("_LensCenter", LensCenter);
		material.SetVector ("_ScreenCenter", ScreenCenter);
		material.SetVector ("_scale", Scale);
		material.SetVector ("_inverse_scale", InverseScale);
		material.SetVector ("_distortionK", DistortionK);
		
		return material;
	}
}
