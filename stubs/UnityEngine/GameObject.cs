// A plain stand-in for the Unity engine, not Unity: a scene object and the components it holds.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum PrimitiveType { Cube, Quad }

	public class GameObject {
		public string name = "New Game Object";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject() {
			Host.objects.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		// A Cube comes with its own BoxCollider and a Quad with a MeshCollider, as Unity makes them.
		public static GameObject CreatePrimitive(PrimitiveType type) {
			GameObject primitive = new GameObject();
			primitive.name = type.ToString();
			primitive.AddComponent(typeof(Renderer));
			primitive.AddComponent(type == PrimitiveType.Cube ? typeof(BoxCollider) : typeof(MeshCollider));
			return primitive;
		}

		// The class of that name, the engine's or one of the loaded scripts'.
		public virtual Component AddComponent(string className) {
			Type type = typeof(Component).Assembly.GetType("UnityEngine." + className);
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				if (type == null)
					type = assembly.GetType(className);
			}
			return AddComponent(type);
		}

		public virtual Component AddComponent(Type componentType) {
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Host.behaviours.Add((MonoBehaviour)component);
			return component;
		}

		public virtual Component GetComponent(Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public virtual Component GetComponentInChildren(Type type) {
			Component found = GetComponent(type);
			foreach (Transform child in transform.children) {
				if (found == null)
					found = child.gameObject.GetComponentInChildren(type);
			}
			return found;
		}

		public virtual void SetActive(bool value) {
			active = value;
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer {
			get { return (Renderer)GetComponent(typeof(Renderer)); }
		}

		public Collider collider {
			get { return (Collider)GetComponent(typeof(Collider)); }
		}
	}
}
