// Stand-ins for the Java classes that the scripts reach through the Android bridge, each a C# class under
// its Java name: the activity of the Unity player and the phone's orientation sensor. No device is read:
// the host plays the phone with OVRSensor.SetOrientation.
namespace android.content
{
	public class Context
	{
		public Context getApplicationContext()
		{
			return this;
		}
	}

	public class Intent
	{
	}
}

namespace android.app
{
	public class Activity : android.content.Context
	{
		private readonly android.content.Intent intent = new android.content.Intent();

		public android.content.Intent getIntent()
		{
			return intent;
		}
	}
}

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static android.app.Activity currentActivity = new android.app.Activity();
	}
}

namespace com.zalnemex.samovr.engine
{
	/// <summary>The phone's orientation sensor, in degrees about x, y and z.</summary>
	public class OVRSensor
	{
		private static float[] angles = new float[3];

		/// <summary>Nothing to set up: the angles come from the host.</summary>
		public static void Init(android.content.Context context)
		{
		}

		/// <summary>True: the headset is there.</summary>
		public static bool RiftConnect(android.content.Intent intent)
		{
			return true;
		}

		public static float[] JniGetOrientation()
		{
			return (float[])angles.Clone();
		}

		public static void SetOrientation(float x, float y, float z)
		{
			angles = new float[] { x, y, z };
		}
	}
}
