// A plain stand-in for the Unity engine, not Unity: the keyboard, as the host presses and releases its keys.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		internal static HashSet<string> pressed = new HashSet<string>(), released = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();

		// True during the one frame in which that key went down.
		public static bool GetKeyDown(string name) {
			return down.Contains(name);
		}

		// True during the one frame in which that key went up.
		public static bool GetKeyUp(string name) {
			return up.Contains(name);
		}

		internal static void NextFrame() {
			down = pressed;
			up = released;
			pressed = new HashSet<string>();
			released = new HashSet<string>();
		}
	}
}
