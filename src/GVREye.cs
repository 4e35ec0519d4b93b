/*
 * Renders one eye's camera into an offscreen texture and, in the image-effect pass, copies that
 * texture to the destination, through the distortion material when GVRStereoConfig.LensCorrection
 * is set. Start creates the texture at the inspector size and finds the sibling GVRDistortion.
 * OnPreRender redirects and clears the target before the camera draws, and OnDestroy releases the
 * texture.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Camera))]
public class GVREye : MonoBehaviour
{
	private Component Face; //Head
	private RenderTexture CameraTexture;
	private Quaternion orientation;
	private Material material;
	public GVRDistortion distortion_script;
	public int RenderTextureWidth;
	public int RenderTextureHeight;
		
	public virtual void Start ()
	{
		Face = transform.parent.GetComponent("GVRFace");
		if (Face == null)
			Debug.LogWarning("WARNING: Face not found!");
		
		// The texture gets a 24-bit depth buffer; RenderTextureWidth and RenderTextureHeight must
		// be positive.
		CameraTexture = new RenderTexture(RenderTextureWidth, RenderTextureHeight, 24, RenderTextureFormat.RGB565);
		
		distortion_script = (GVRDistortion) GetComponent("GVRDistortion");
	}
	
	public virtual void Update ()
	{
	}
		 
	public virtual void OnPreCull ()
	{
		
	}
	public virtual void OnPreRender ()
	{
		Graphics.SetRenderTarget(CameraTexture);
		GL.Clear(true, true, gameObject.camera.backgroundColor);
	}
	public virtual void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		Graphics.Blit(source, destination);
		
		RenderTexture sourceTexture = source;
		// Uses the camera's own source only when the offscreen texture was never created, for
		// example if Start did not run.
		if (CameraTexture != null)
			sourceTexture = CameraTexture;
		
		Material mat = null;
		
		GVRDistortion distortion = (GVRDistortion)GetComponent("GVRDistortion");
		if (GVRStereoConfig.LensCorrection)
			mat = distortion.GetMaterial();
		
		if (mat != null)
			Graphics.Blit(sourceTexture, destination, mat);
		else
			Graphics.Blit(sourceTexture, destination);
	}
	
	public virtual void OnDestroy ()
	{
		// The texture made in Start holds GPU memory until it is released.
		if (CameraTexture != null)
			CameraTexture.Release();
	}
}
