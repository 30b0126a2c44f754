// Stand-in for Unity's immediate-mode GUI: the matrix and DrawTexture, which records each texture
// with its rect in screen pixels; Rect, Vector3, Quaternion, Matrix4x4 and Screen as far as called.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	// Only translation and scale: every caller rotates by Quaternion.identity.
	public struct Matrix4x4
	{
		public float m00, m03, m11, m13;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { m00 = s.x, m03 = pos.x, m11 = s.y, m13 = pos.y };
		}
	}

	public enum ScaleMode
	{
		ScaleToFit
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		// Stand-in only: what OnGUI drew this frame.
		public static List<(Texture2D image, Rect position)> drawn = new List<(Texture2D image, Rect position)>();

		public static void DrawTexture (Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			drawn.Add((image, new Rect(position.x * matrix.m00 + matrix.m03, position.y * matrix.m11 + matrix.m13,
				position.width * matrix.m00, position.height * matrix.m11)));
		}
	}
}
