// Stand-in for the Unity engine's renderer (Material, RenderTexture, Graphics, GL, SystemInfo): it draws
// nothing and records what it is asked, so that the host can see what each texture was drawn from.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		public Material(string name)
		{
			this.name = name;
		}

		public void SetVector(string name, Vector4 vector)
		{
			vectors[name] = vector;
		}

		public Vector4 GetVector(string name)
		{
			Vector4 vector;
			vectors.TryGetValue(name, out vector);
			return vector;
		}
	}

	public enum RenderTextureFormat
	{
		RGB565
	}

	public class RenderTexture : Object
	{
		public static RenderTexture active;

		// What was done to this texture: the colour it was cleared to, and what it was last drawn from
		// through which material (null for a plain copy).
		public Color clearedTo;
		public RenderTexture drawnFrom;
		public Material drawnWith;

		/// <summary>Holds no pixels, so the size and format are not kept.</summary>
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
		}

		/// <summary>Holds no pixels, so there is nothing to free.</summary>
		public void Release()
		{
		}
	}

	public static class Graphics
	{
		public static void SetRenderTarget(RenderTexture renderTexture)
		{
			RenderTexture.active = renderTexture;
		}

		public static void Blit(RenderTexture source, RenderTexture destination)
		{
			Blit(source, destination, null);
		}

		public static void Blit(RenderTexture source, RenderTexture destination, Material material)
		{
			destination.drawnFrom = source;
			destination.drawnWith = material;
		}
	}

	public static class GL
	{
		public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
		{
			if (clearColor)
				RenderTexture.active.clearedTo = backgroundColor;
		}
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects = true;
	}
}
