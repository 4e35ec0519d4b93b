using com.zalnemex.samovr.engine;
using UnityEngine;
using Xunit;

/// <summary>The phone's sensor through the Android bridge, and its filter (GVRSensor).</summary>
public class SensorTests : EngineTest
{
	private static GVRSensor StartedSensor(bool filtered)
	{
		GVRSensor sensor = Get<GVRSensor>(Started().Head);
		sensor.Filtered = filtered;
		return sensor;
	}

	[Fact]
	public void GetOrientationFollowsThePhone()
	{
		GVRSensor sensor = StartedSensor(false);
		OVRSensor.SetOrientation(10, 5, 20);
		// x is negated, y builds up from the change since the last reading, also negated.
		Near(Quaternion.Euler(new Vector3(-10, -5, 20)), sensor.GetOrientation());
	}

	[Fact]
	public void AJumpOfMoreThan15DegreesIsDropped()
	{
		GVRSensor sensor = StartedSensor(false);
		OVRSensor.SetOrientation(0, 20, 0);
		Near(Quaternion.identity, sensor.GetOrientation());
	}

	[Fact]
	public void TheAccumulatedYIsClampedTo60()
	{
		GVRSensor sensor = StartedSensor(false);
		Quaternion orientation = Quaternion.identity;
		for (int y = 10; y <= 80; y += 10)
		{
			OVRSensor.SetOrientation(0, y, 0);
			orientation = sensor.GetOrientation();
		}
		Near(Quaternion.Euler(new Vector3(0, -60, 0)), orientation);
	}

	[Fact]
	public void TheFirstFilteredReadingIsRawAndLaterOnesAreSmoothed()
	{
		GVRSensor sensor = StartedSensor(true);
		OVRSensor.SetOrientation(10, 0, 0);
		Near(Quaternion.Euler(new Vector3(-10, 0, 0)), sensor.GetOrientation());
		// The window then holds four zeros and the new reading, weighted 1 against 2.78 for the zeros.
		Near(Quaternion.Euler(new Vector3(-2.6429f, 0, 0)), sensor.GetOrientation());
	}
}
