// A stand-in for Unity's engine: keyboard and mouse input, fed by the host through Hold, Release
// and Click; a key goes down or up, and a click happens, on the next frame only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
		static Vector2? nextClick;
		internal static Vector2? click;

		/// <summary>Host: presses a key and keeps it held.</summary>
		public static void Hold(KeyCode key)
		{
			held.Add(key);
			nextDown.Add(key);
		}

		/// <summary>Host: lets a held key go.</summary>
		public static void Release(KeyCode key)
		{
			held.Remove(key);
			nextUp.Add(key);
		}

		/// <summary>Host: the left button goes down at this screen pixel for the next frame.</summary>
		public static void Click(float x, float y)
		{
			nextClick = new Vector2(x, y);
		}

		internal static void NextFrame()
		{
			down = nextDown;
			up = nextUp;
			click = nextClick;
			nextDown = new HashSet<KeyCode>();
			nextUp = new HashSet<KeyCode>();
			nextClick = null;
		}

		internal static void Reset()
		{
			held.Clear();
			NextFrame();
			NextFrame();
		}

		static KeyCode Named(string name)
		{
			return Enum.Parse<KeyCode>(name.Replace(" ", ""), true);
		}

		public static bool GetKey(string name)
		{
			return GetKey(Named(name));
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(string name)
		{
			return up.Contains(Named(name));
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && click != null;
		}

		/// <summary>"Vertical": 1 with W or the up arrow held, -1 with S or the down arrow.</summary>
		public static float GetAxis(string axisName)
		{
			if (axisName != "Vertical")
				return 0;
			return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1 : 0);
		}
	}
}
