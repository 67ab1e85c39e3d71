// A stand-in for Unity's engine: the immediate-mode GUI. It stands in for the renderer by
// recording, each frame, what is drawn and where on the screen (after GUI.matrix).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	/// <summary>One thing drawn: a label, button or texture, its text or texture name, and its
	/// rectangle in screen pixels.</summary>
	public class Drawn
	{
		public string kind;
		public string text;
		public Rect rect;
		public Color color;

		public override string ToString()
		{
			return kind + " \"" + text + "\" " + rect + " " + color;
		}
	}

	public static class GUI
	{
		static GUISkin currentSkin;
		public static Color color;
		public static Matrix4x4 matrix;
		internal static readonly List<Drawn> drawn = new List<Drawn>();

		/// <summary>Setting null gives a default skin.</summary>
		public static GUISkin skin
		{
			get { return currentSkin; }
			set { currentSkin = value ?? new GUISkin(); }
		}

		// Skin, colour and matrix start afresh for each script's OnGUI.
		internal static void Begin()
		{
			skin = null;
			color = Color.white;
			matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		}

		static Rect Draw(string kind, string text, Rect position)
		{
			Vector2 from = matrix.MultiplyPoint(position.x, position.y);
			Vector2 to = matrix.MultiplyPoint(position.x + position.width, position.y + position.height);
			var onScreen = new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
			drawn.Add(new Drawn { kind = kind, text = text, rect = onScreen, color = color });
			return onScreen;
		}

		public static void Label(Rect position, string text)
		{
			Draw("label", text, position);
		}

		/// <summary>True on the frame of a click inside the button.</summary>
		public static bool Button(Rect position, string text)
		{
			Rect onScreen = Draw("button", text, position);
			return Input.click != null && onScreen.Contains(Input.click.Value);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Button(position, image == null ? null : image.name);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Draw("texture", image == null ? null : image.name, position);
		}
	}
}
