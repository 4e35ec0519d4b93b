/*
 * Reads orientation angles from an Android Java sensor class through JNI and turns them into a
 * rotation. Start initialises the Java side with the application context and activity intent, then
 * records a first reading. Each GetOrientation call reads new angles and accumulates the change in
 * the second angle, clamped to ±60. When Filtered is on, it smooths the result with a
 * Gaussian-weighted average over the last FilterSize readings. Start must run before
 * GetOrientation.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GVRSensor : MonoBehaviour
{
	public bool Filtered = true;
	public int FilterSize = 5;
	private bool FilterInitialized = false;
	private float FilterInitYAngle;
	private List<Vector3> FilterStorage = new List<Vector3>();
	private System.IntPtr MethodGetOrientation;
	
	private AndroidJavaClass SensorClass;
	
	System.IntPtr MethodInit;
	
	private float preX = 0.0f;
	private float preY = 0.0f;
	
	private Vector3 useAngle;
	private Vector3 startAngle;
	
	public AndroidJavaClass ActClass;
	public AndroidJavaObject ActInstance;
	
	public virtual void Start ()
	{
		SensorClass = new AndroidJavaClass("com.zalnemex.samovr.engine.OVRSensor");
		if (SensorClass == null) Debug.LogWarning("Bubbletea 1 - SensorClass");

		ActClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaClass actContextClass = new AndroidJavaClass("android.content.Context");
		
		if (ActClass == null) Debug.LogWarning("Bubbletea 2 - ActClass");
		
		ActInstance = ActClass.GetStatic<AndroidJavaObject>("currentActivity");
		if (ActInstance == null) Debug.LogWarning("Bubbletea 3 - ActInstance");
		
		AndroidJavaObject jcontext = ActInstance.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaObject jintent = ActInstance.Call<AndroidJavaObject>("getIntent");
		
		if (jintent == null) Debug.LogWarning("Bubbletea 4 - jintent");
		
		SensorClass.CallStatic("Init", jcontext);
		SensorClass.CallStatic<bool>("RiftConnect", jintent);
		
		Debug.LogWarning("Bubbletea 4 - End start");
		
		float[] angles = SensorClass.CallStatic<float[]>("JniGetOrientation");
		preX = angles[0];
		preY = angles[1];
		useAngle.x = 0;
		useAngle.y = 0;
		useAngle.z = 0;
		startAngle.x = 0;
		startAngle.y = 0;
		startAngle.z = 0;
	}
	
	public virtual Quaternion GetOrientation ()
	{
		float[] angles = SensorClass.CallStatic<float[]>("JniGetOrientation");
		float x1 = angles[0]; float y1 = angles[1];
		
		float dX = preX - x1;
		float dY = preY - y1;
		// A change of more than 15 degrees (15² = 225) in either of the first two angles zeroes
		// both deltas, so that jump adds nothing to useAngle.y.
		if (dX*dX > 225.0f || dY*dY > 225.0f)
		{
			dX = 0;
			dY = 0;
		}
		
		// The first and third angles are used directly, the first negated; only the second is
		// built up from deltas.
		useAngle.x = -angles[0];
		// dY is previous minus current, so the accumulated angle moves opposite to the raw
		// reading.
		useAngle.y = useAngle.y + dY;
		useAngle.z = angles[2];
		
		useAngle.y = Mathf.Clamp (useAngle.y, -60.0f, 60.0f);
		
		preX = angles[0];
		preY = angles[1];
		
		Vector3 filteredAngle = new Vector3(startAngle.x+useAngle.x, startAngle.y+useAngle.y, angles[2]);
		int i = 0;
		if (Filtered)
		{
			// The first filtered call only fills the buffer with FilterSize zero vectors and
			// returns the unfiltered angle, remembering its y as the reference.
			if (!FilterInitialized)
			{
				FilterInitialized = true;
				FilterInitYAngle = filteredAngle.y;
				
				for (i = 0; i < FilterSize; ++i)
					FilterStorage.Add(Vector3.zero);
				
				Debug.Log("Last idx " + FilterStorage.Count);
			}
			else
			{
				// Stored y values are relative to that first reading; the wrap test below adds
				// FilterInitYAngle back to compare absolute values.
				filteredAngle.y = filteredAngle.y - FilterInitYAngle;
				
				// Shifts the window one slot left, dropping the oldest sample. FilterSize must be
				// at least 2 for the step difference below.
				for (i = 0; i < (FilterSize-1); ++i)
				{
					FilterStorage[i] = FilterStorage[i+1];
				}
				FilterStorage[FilterSize-1] = filteredAngle;
				
				// When the newest absolute y passes ±90, older samples of the opposite sign are
				// moved by 360 so the average does not straddle the wrap. For example, with a
				// newest value of 170, an old -175 becomes 185.
				if (Mathf.Abs(FilterStorage[FilterSize-1].y + FilterInitYAngle) > 90)
				{
					for (i = 0; i < FilterSize-1; ++i)
					{
						if ((FilterStorage[FilterSize-1].y + FilterInitYAngle) * (FilterStorage[i].y + FilterInitYAngle) < 0)
						{
							if (FilterStorage[i].y + FilterInitYAngle < 0)
								FilterStorage[i] = new Vector3(FilterStorage[i].x, FilterStorage[i].y+360, FilterStorage[i].z);
							else
								FilterStorage[i] = new Vector3(FilterStorage[i].x, FilterStorage[i].y-360, FilterStorage[i].z);
						}
					}
				}
				
				float delta = 100;
				Vector3 diff = FilterStorage[FilterSize-1] - FilterStorage[FilterSize-2];
				float diffLength = Mathf.Sqrt(diff.x*diff.x + diff.y*diff.y + diff.z*diff.z);
				// k shrinks as the latest step grows: a step of 0 gives k = 2, and a step of 10
				// gives 2·e^-1 ≈ 0.74, which narrows the weights toward the newest sample.
				float k = 2.0f * Mathf.Exp(-1.0f * diffLength*diffLength / delta);
				
				Vector3 filtered = Vector3.zero;
				float totalw = 0;
				for (i = 0; i < FilterSize; ++i)
				{
					float r = FilterSize-1-i;
					// With FilterSize 5 and k = 2, the oldest sample (r = 4) gets weight
					// e^(-16/50) ≈ 0.73 and the newest gets 1.
					float weight = Mathf.Exp(-1.0f * r*r / (k * FilterSize * FilterSize));
					filtered += FilterStorage[i] * weight;
					totalw += weight;
				}
				filtered = filtered / totalw;
				
				// The averaged y stays relative to FilterInitYAngle.
				filteredAngle = filtered;
			}
		}
		
		return Quaternion.Euler (filteredAngle);
	}
}
