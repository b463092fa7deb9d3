// A plain stand-in for the Unity engine, not Unity: the host's side, which is not Unity's API.
// play/ and tests/ alone call it: play one frame, press and release a key, empty the scene.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Host {
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		public static void Press(string key) {
			Input.pressed.Add(key);
		}

		public static void Release(string key) {
			Input.released.Add(key);
		}

		public static void Clear() {
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			touching.Clear();
			Input.pressed.Clear();
			Input.released.Clear();
			Input.NextFrame();
		}

		public static void Frame(float seconds) {
			Time.deltaTime = seconds;
			Input.NextFrame();
			IEnumerator[] running = coroutines.ToArray();
			for (int i = 0; i < behaviours.Count; i++) {
				if (!behaviours[i].started && behaviours[i].runs) {
					behaviours[i].started = true;
					behaviours[i].Call("Start");
				}
			}
			for (int i = 0; i < behaviours.Count; i++) {
				if (behaviours[i].started && behaviours[i].runs)
					behaviours[i].Call("Update");
			}
			foreach (IEnumerator routine in running) {
				if (!routine.MoveNext())
					coroutines.Remove(routine);
			}
			Trigger();
		}

		// OnTriggerEnter on both objects when two enabled boxes on active objects begin to overlap,
		// at least one of them a trigger and at least one of the two objects holding a Rigidbody.
		static void Trigger() {
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject gameObject in objects) {
				foreach (Component component in gameObject.components) {
					if (component is BoxCollider && ((BoxCollider)component).enabled && gameObject.activeInHierarchy)
						boxes.Add((BoxCollider)component);
				}
			}
			Vector3[] min = new Vector3[boxes.Count], max = new Vector3[boxes.Count];
			bool[] body = new bool[boxes.Count];
			for (int i = 0; i < boxes.Count; i++) {
				boxes[i].Bounds(out min[i], out max[i]);
				body[i] = boxes[i].GetComponent(typeof(Rigidbody)) != null;
			}
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++) {
				if (!body[i])
					continue;
				for (int j = 0; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					if (i == j || (j < i && body[j]) || !(a.isTrigger || b.isTrigger) || !Overlap(min[i], max[i], min[j], max[j]))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) {
						a.SendMessage("OnTriggerEnter", b);
						b.SendMessage("OnTriggerEnter", a);
					}
				}
			}
			touching = now;
		}

		static bool Overlap(Vector3 min, Vector3 max, Vector3 otherMin, Vector3 otherMax) {
			return min.x < otherMax.x && otherMin.x < max.x && min.y < otherMax.y && otherMin.y < max.y && min.z < otherMax.z && otherMin.z < max.z;
		}
	}
}
