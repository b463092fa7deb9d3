// A plain stand-in for the Unity engine, not Unity: the components that the scripts use.
using System;
using System.Collections;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public Collider collider {
			get { return gameObject.collider; }
		}

		public virtual Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		// Calls that method with that value on each MonoBehaviour of the object; as in Unity, nothing reaches an inactive object.
		public virtual void SendMessage(string methodName, object value) {
			if (!gameObject.activeInHierarchy)
				return;
			foreach (Component component in gameObject.components.ToArray()) {
				// A method that is missing here is skipped without a word, where Unity reports an
				// error by default. A null value throws here, where Unity accepts one.
				if (component is MonoBehaviour)
					component.GetType().GetMethod(methodName, new Type[] { value.GetType() })?.Invoke(component, new object[] { value });
			}
		}
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
		internal bool started;

		public static void print(object message) {
			Console.WriteLine(message);
		}

		// Runs at once to its first yield, then one step a frame.
		public virtual void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				Host.coroutines.Add(routine);
		}

		internal bool runs {
			get { return enabled && gameObject.activeInHierarchy; }
		}

		internal void Call(string methodName) {
			GetType().GetMethod(methodName, Type.EmptyTypes)?.Invoke(this, null);
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class MeshCollider : Collider {
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		// The world bounds of the box: its corners through its object's position, rotation about z and scale, as Unity's Collider.bounds.
		internal void Bounds(out Vector3 min, out Vector3 max) {
			Vector3 scale = transform.lossyScale, middle = transform.TransformPoint(center), right = transform.right;
			float x = Math.Abs(scale.x * size.x) / 2, y = Math.Abs(scale.y * size.y) / 2;
			Vector3 half = new Vector3(Math.Abs(right.x) * x + Math.Abs(right.y) * y, Math.Abs(right.y) * x + Math.Abs(right.x) * y, Math.Abs(scale.z * size.z) / 2);
			min = middle - half;
			max = middle + half;
		}
	}

	// Nothing moves it: there is no physics engine here.
	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 inertiaTensor;
		public bool freezeRotation;
		public Vector3 velocity;
	}

	public class Collision {
	}

	// There is no editor here, so nothing is drawn.
	public static class Gizmos {
		public static Color color;

		public static void DrawWireCube(Vector3 center, Vector3 size) {
		}
	}
}
