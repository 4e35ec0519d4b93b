using System;
using System.Globalization;
using System.Reflection;
using com.zalnemex.samovr.engine;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene, sends Awake and Start, then plays one frame for each line
/// of standard input and prints what the scripts made of it.
/// </summary>
public static class Program
{
	/// <summary>
	/// Holds what the host reaches into every frame; in each array index 0 is the left eye and 1
	/// the right.
	/// </summary>
	public class Scene
	{
		public GameObject Player, Head, EyeCenter;
		public GameObject[] Eyes = new GameObject[2]; // LeftEye, RightEye
		public RenderTexture[] Views = new RenderTexture[2]; // what each eye camera drew
		public RenderTexture[] Halves = new RenderTexture[2]; // each eye's half of the screen
	}

	/// <summary>Player > Head > EyeCenter > LeftEye, RightEye, with the components the scripts expect.</summary>
	public static Scene Build()
	{
		Scene scene = new Scene();
		scene.Player = new GameObject("Player");
		scene.Player.AddComponent<CharacterMotor>();
		scene.Player.AddComponent<JoypadFPSInputController>();
		scene.Head = Child("Head", scene.Player);
		scene.Head.AddComponent<GVRStereoConfig>();
		scene.Head.AddComponent<GVRSensor>();
		scene.Head.AddComponent<GVRFace>();
		// Points the mouse-look script's GameObject field at the Head's own transform, which is
		// the transform it turns.
		scene.Head.AddComponent<MouseLookCamera>().GameObject = scene.Head.transform;
		scene.EyeCenter = Child("EyeCenter", scene.Head);
		string[] names = { "LeftEye", "RightEye" };
		for (int i = 0; i < 2; i++)
		{
			scene.Eyes[i] = Child(names[i], scene.EyeCenter);
			scene.Eyes[i].AddComponent<Camera>().backgroundColor = new Color(0.1f, 0.1f, 0.2f, 1);
			scene.Eyes[i].AddComponent<GVRDistortion>().material = new Material("Lens distortion");
			GVREye eye = scene.Eyes[i].AddComponent<GVREye>();
			// 960 by 1080 gives each eye an aspect of 960 / 1080 ≈ 0.8889.
			eye.RenderTextureWidth = 960;
			eye.RenderTextureHeight = 1080;
			scene.Views[i] = new RenderTexture(960, 1080, 24, RenderTextureFormat.RGB565) { name = names[i] + " camera view" };
			scene.Halves[i] = new RenderTexture(960, 1080, 0, RenderTextureFormat.RGB565) { name = names[i] + " half of the screen" };
		}
		return scene;
	}

	private static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>Calls the message, where a script has it, on every enabled script of the scene.</summary>
	public static void Send(Scene scene, string message)
	{
		// The order is the Player's own components first, then each descendant depth first, so
		// Player scripts run before Head scripts and the left eye before the right; Transform and
		// Camera are not MonoBehaviours and are skipped.
		foreach (MonoBehaviour script in scene.Player.GetComponentsInChildren<MonoBehaviour>())
		{
			// GetMethod with only a name finds public methods only, so a script whose Update is
			// not public gets no call.
			MethodInfo method = script.GetType().GetMethod(message);
			// A script that became disabled earlier, during Awake for example, gets no Start or
			// Update from then on.
			if (script.enabled && method != null)
				method.Invoke(script, null);
		}
	}

	/// <summary>
	/// One frame from eight numbers: phone angles x y z, stick Horizontal Vertical, Jump 0/1, Mouse X, Mouse Y.
	/// </summary>
	public static void Frame(Scene scene, float[] input)
	{
		// The sensor and axes are set before Update, so every script reads this frame's values.
		OVRSensor.SetOrientation(input[0], input[1], input[2]);
		Input.SetAxis("Horizontal", input[3]);
		Input.SetAxis("Vertical", input[4]);
		Input.SetButton("Jump", input[5] != 0);
		Input.SetAxis("Mouse X", input[6]);
		Input.SetAxis("Mouse Y", input[7]);
		Send(scene, "Update");
		for (int i = 0; i < 2; i++)
		{
			GVREye eye = (GVREye)scene.Eyes[i].GetComponent(typeof(GVREye));
			eye.OnPreCull();
			eye.OnPreRender();
			// The eye may draw from a texture of its own rather than the view passed in; the
			// printout below reports such an unnamed source as the eye's render texture.
			eye.OnRenderImage(scene.Views[i], scene.Halves[i]);
		}
	}

	public static void Main()
	{
		// Makes float.Parse read "0.5" with a dot, and makes every number print with a dot,
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scene scene = Build();
		// Every script gets Awake before any script gets Start, as the engine does.
		Send(scene, "Awake");
		Send(scene, "Start");
		Console.WriteLine("Aspect {0}, InterpupillaryDistance {1}, LensOffsetLeft {2}, LensOffsetRight {3}, DistortionScale {4}, YFov {5}",
			GVRStereoConfig.Aspect, GVRStereoConfig.InterpupillaryDistance, GVRStereoConfig.LensOffsetLeft,
			GVRStereoConfig.LensOffsetRight, GVRStereoConfig.DistortionScale, GVRStereoConfig.YFov);
		foreach (GameObject eye in scene.Eyes)
		{
			Camera camera = eye.camera;
			GVRDistortion distortion = (GVRDistortion)eye.GetComponent(typeof(GVRDistortion));
			Console.WriteLine("{0}: fov {1}, aspect {2}, projection\n{3}", eye.name, camera.fov, camera.aspect, camera.projectionMatrix);
			Console.WriteLine("  LensCenter {0}, Scale {1}, InverseScale {2}, DistortionK {3}",
				distortion.LensCenter, distortion.Scale, distortion.InverseScale, distortion.DistortionK);
		}

		GVRFace face = (GVRFace)scene.Head.GetComponent(typeof(GVRFace));
		CharacterMotor motor = (CharacterMotor)scene.Player.GetComponent(typeof(CharacterMotor));
		string line;
		// ReadLine gives null at the end of input, which ends the program.
		while ((line = Console.ReadLine()) != null)
		{
			// Text after # is a comment, so "10 5 20 # look up" becomes "10 5 20", and a line that
			// is only a comment becomes empty and is skipped.
			line = line.Split('#')[0].Trim();
			if (line == "ipd off")
				face.IPDDisable();
			else if (line == "ipd on")
				face.IPDEnable();
			else if (line != "")
			{
				// Missing numbers stay 0 and any past the eighth are ignored, so "10 5" sets phone
				// x to 10, y to 5 and everything else to 0; a word that is not a number makes
				// float.Parse throw.
				float[] input = new float[8];
				// A null separator array splits on whitespace, and RemoveEmptyEntries makes runs
				// of spaces count as one.
				string[] numbers = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < Math.Min(numbers.Length, input.Length); i++)
					input[i] = float.Parse(numbers[i]);
				Frame(scene, input);
				Console.WriteLine("frame {0}: EyeCenter {1}, LeftEye at {2}, RightEye at {3}, move {4}, jump {5}, Head {6}",
					line, scene.EyeCenter.transform.localRotation, scene.Eyes[0].transform.localPosition,
					scene.Eyes[1].transform.localPosition, motor.inputMoveDirection, motor.inputJump, scene.Head.transform.localRotation);
				// drawnWith is null when the half got a plain copy without the lens material.
				foreach (RenderTexture half in scene.Halves)
					Console.WriteLine("  {0} drawn from {1} (cleared to {2}) with {3}",
						half.name, half.drawnFrom.name ?? "the eye's render texture", half.drawnFrom.clearedTo,
						half.drawnWith == null ? "no material" : half.drawnWith.name + ", _LensCenter " + half.drawnWith.GetVector("_LensCenter"));
			}
		}
	}
}
