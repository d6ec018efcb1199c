// Stand-in for the Unity engine's immediate-mode GUI, written for this project from its scripts'
// calls: each call records what it draws in Engine.Drawn, and a button takes the frame's click.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		internal static float turn;

		/// <summary>
		/// Holds null after Engine.Reset, unlike Unity, whose GUI.skin falls back to the built-in
		/// skin when it is set to null.
		/// </summary>
		public static GUISkin skin { get; set; }
		public static Color color { get; set; } = Color.white;

		/// <summary>Each OnGUI call starts outside any group and unturned.</summary>
		internal static void BeginCall()
		{
			groups.Clear();
			offset = default;
			turn = 0;
		}

		public static void DrawTexture(Rect position, Texture image) => Record("texture " + (image?.name ?? "none"), position);
		public static void Label(Rect position, string text, GUIStyle style) => Record("label " + Describe(text, style), position);
		public static void Box(Rect position, string text, GUIStyle style) => Record("box " + Describe(text, style), position);

		/// <summary>True when the frame's click falls inside and no button before it took the click.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			var placed = Record("button " + Describe(text, style), position);
			if (Engine.click is not Vector2 click || !placed.Contains(click))
				return false;
			Engine.click = null;
			return true;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() => offset = groups.Pop();

		static Rect Record(string item, Rect position)
		{
			var placed = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			Engine.Drawn.Add(item + " at " + placed + (turn != 0 ? " turned " + Engine.Text(turn) + "°" : ""));
			return placed;
		}

		static string Describe(string text, GUIStyle style)
		{
			var shown = style.name + " [" + (style.normal.background?.name ?? "none") + "]";
			return string.IsNullOrWhiteSpace(text) ? shown : shown + " \"" + text + "\"";
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Only adds the angle to the turn noted in Engine.Drawn and ignores the pivot, so nothing
		/// is rotated, unlike Unity, which rotates GUI.matrix about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.turn += angle;
	}

	public class GUIStyle
	{
		public string name { get; set; } = "";
		public GUIStyleState normal { get; } = new GUIStyleState();
		public GUIStyleState hover { get; } = new GUIStyleState();
		public GUIStyleState active { get; } = new GUIStyleState();
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles { get; set; }
	}

	public enum TextAnchor { MiddleCenter }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public static class Resources
	{
		// The names of the images that the game ships in Resources beside the program, read once.
		static readonly Lazy<HashSet<string>> shipped = new Lazy<HashSet<string>>(() =>
		{
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			var files = Directory.Exists(folder) ? Directory.GetFiles(folder) : Array.Empty<string>();
			return new HashSet<string>(files.Select(Path.GetFileNameWithoutExtension), StringComparer.OrdinalIgnoreCase);
		});

		/// <summary>A texture for a shipped image, case ignored.</summary>
		public static Object Load(string path) => shipped.Value.Contains(path) ? new Texture2D { name = path } : null;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

		public override string ToString() => Engine.Text(x, y, width, height);
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() => Engine.Text(x, y, z);
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public override string ToString() => Engine.Text(x, y, z, w);
	}
}
