/*
 * Drives a stereo head rig. Start finds the child cameras named LeftEye and RightEye, sets their
 * field of view, aspect, lens offset and distortion parameters from GVRStereoConfig, and places
 * them half the interpupillary distance to either side. Each Update rotates the EyeCenter child by
 * the sensor orientation and repositions the eyes. The eye positions can be corrected for the
 * rig's world scale or collapsed to the centre. GVRStereoConfig.Awake must run first, because its
 * static values are read here.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GVRSensor))]
public class GVRFace : MonoBehaviour
{
	private Camera LeftEye;
	private Camera RightEye;
	private Transform EyeCenter;
	public Vector3 ManualHeadRotationForEditorInDeg = Vector3.zero;
	public bool UseRealScale = true;
	public bool NoIPD = false;
	
	private Vector3 LeftEyePosition = Vector3.zero;
	private Vector3 RightEyePosition = Vector3.zero;
	
	private UnityScript.Lang.Array OrientationFilter = new UnityScript.Lang.Array();
	private Vector3 raw_rotate;
	private GVRSensor sensor;
	
	public virtual void Start ()
	{
		Camera[] cams = gameObject.GetComponentsInChildren<Camera>();

		foreach (Camera cam in cams)
		{
			if(cam.name == "LeftEye")
				LeftEye = cam;
			else if(cam.name == "RightEye")
				RightEye = cam;
		}
		
		if (LeftEye == null || RightEye == null)
			Debug.LogWarning("Eye not set");
		else
		{
			EyeCenter = transform.Find("EyeCenter");
			SetEyeParameters (LeftEye, GVRStereoConfig.LensOffsetLeft);
			SetEyeParameters (RightEye, GVRStereoConfig.LensOffsetRight);
			
			// With an interpupillary distance of 0.064 m, the eyes sit at local x = -0.032 and
			// +0.032.
			LeftEyePosition.x = -GVRStereoConfig.InterpupillaryDistance*0.5f;
			RightEyePosition.x = GVRStereoConfig.InterpupillaryDistance*0.5f;
			
			sensor = gameObject.GetComponent(typeof(GVRSensor)) as GVRSensor;
			if (sensor == null)
				Debug.LogWarning("Cannot find sensor in GVRFace:Start");
		}
	}
	
	public virtual void Update ()
	{
		if (LeftEye == null || RightEye == null)
			Debug.LogWarning("Eye not set");
		else
		{
			Vector3 leftpos = LeftEyePosition;
			Vector3 rightpos = RightEyePosition;
			
			if (UseRealScale)
			{
				// Dividing by lossyScale keeps the world-space eye spacing in metres. For example,
				// a rig scaled by 2 gets local offsets of ±0.016, so the world offset stays
				// ±0.032. A zero scale component gives an infinite position.
				leftpos.Scale (new Vector3(1/transform.lossyScale.x, 1/transform.lossyScale.y, 1/transform.lossyScale.z));
				rightpos.Scale(new Vector3(1/transform.lossyScale.x, 1/transform.lossyScale.y, 1/transform.lossyScale.z));
			}

			// This runs after scaling, so disabling IPD puts both eyes exactly at the centre
			// whatever the scale.
			if (NoIPD)
			{
				leftpos = Vector3.zero;
				rightpos = Vector3.zero;
			}
			
			EyeCenter.transform.localRotation = GetSensorDirection ();
			
			UpdateEyeTransform(LeftEye, leftpos);
			UpdateEyeTransform(RightEye, rightpos);
		}
	}
	
	public virtual Quaternion GetSensorDirection ()
	{
		// when in android app, the client receives data from Sensor(Gyro / ACC) / MAG
		Quaternion unfiltered_rotate = sensor.GetOrientation();
		// In the Windows editor this reading is replaced by ManualHeadRotationForEditorInDeg,
		// converted to radians because Quaternion.EulerAngles takes radians. The sensor is still
		// queried, so it must exist.
		Quaternion filtered_rotate = unfiltered_rotate;
		
		// if Application is run from Unity 
		if (Application.platform == RuntimePlatform.WindowsEditor)
			filtered_rotate = Quaternion.EulerAngles(ManualHeadRotationForEditorInDeg*Mathf.Deg2Rad);
		
		Vector3 initialOrient = Vector3.forward; // to compensate the initial rotation of object (android point +z)
		Quaternion direction = default(Quaternion); // default is [forward]
		direction.SetLookRotation (initialOrient);
		
		// A look rotation toward forward with the default up is the identity, so the result equals
		// filtered_rotate.
		return filtered_rotate * direction;
	}
	
	public virtual void UpdateEyeTransform (Camera eye, Vector3 pos)
	{
		eye.transform.localPosition = pos;
	}
	
	public virtual void SetEyeParameters (Camera eye, float projectionOffset)
	{
		eye.fov = GVRStereoConfig.YFov;
		eye.aspect = GVRStereoConfig.Aspect;

		GVRDistortion distortion = (GVRDistortion) eye.GetComponent("GVRDistortion");
		// LensCenter is in eye-texture units, so the projection offset moves it away from 0.5.
		distortion.LensCenter.x = 0.5f + projectionOffset;
		distortion.LensCenter.y = 0.5f;
		SetEyeDistortion(distortion);
		
		eye.ResetProjectionMatrix();
		
		Matrix4x4 m = Matrix4x4.identity;
		// Pre-multiplying by a translation in clip-space x shifts the projected image sideways by
		// projectionOffset. ResetProjectionMatrix above keeps repeated calls from stacking the
		// shift.
		m.SetColumn (3, new Vector4(projectionOffset, 0.0f, 0.0f, 1.0f));
		eye.projectionMatrix = m * eye.projectionMatrix;
	}
	
	public virtual void SetEyeDistortion (GVRDistortion DistortionScript)
	{
		// With DistortionScale 1.1, Scale.x = 0.5/1.1 ≈ 0.455 and Scale.y multiplies that by
		// Aspect. InverseScale is 2 and 2/Aspect, without the distortion factor.
		float k = 1 / GVRStereoConfig.DistortionScale;
		float aspect = GVRStereoConfig.Aspect;
		DistortionScript.Scale.x = (0.5f) * k;
		DistortionScript.Scale.y = (0.5f) * k * aspect;
		DistortionScript.InverseScale.x = 2;
		DistortionScript.InverseScale.y = (2 / aspect);
		DistortionScript.DistortionK.x = GVRStereoConfig.DistK0;
		DistortionScript.DistortionK.y = GVRStereoConfig.DistK1;
		DistortionScript.DistortionK.z = GVRStereoConfig.DistK2;
	}

	public virtual void IPDEnable ()
	{
		Debug.Log ("Ipd enabled!");
		NoIPD = false;
	}
	
	public virtual void IPDDisable ()
	{
		Debug.Log ("Ipd disabled!");
		NoIPD = true;
	}
}
