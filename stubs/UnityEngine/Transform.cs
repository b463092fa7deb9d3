// A plain stand-in for the Unity engine, not Unity: position, turn and scale of an object and its children.
// The scripts turn things only about z, so a rotation is held as one angle about z, in degrees.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float localAngle;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Setting it keeps the world position, rotation and scale, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position, worldScale = lossyScale;
				float worldAngle = angle;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = worldPosition;
				localAngle = worldAngle - parentAngle;
				localScale = value == null ? worldScale : new Vector3(worldScale.x / value.lossyScale.x, worldScale.y / value.lossyScale.y, worldScale.z / value.lossyScale.z);
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set {
				if (parentTransform == null) {
					localPosition = value;
				}
				else {
					Vector3 turned = Turn(value - parentTransform.position, -parentAngle), scale = parentTransform.lossyScale;
					localPosition = new Vector3(turned.x / scale.x, turned.y / scale.y, turned.z / scale.z);
				}
			}
		}

		public Vector3 lossyScale {
			get {
				if (parentTransform == null)
					return localScale;
				Vector3 scale = parentTransform.lossyScale;
				return new Vector3(scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
			}
		}

		public Vector3 eulerAngles {
			get { return new Vector3(0, 0, Degrees(angle)); }
			set { localAngle = value.z - parentAngle; }
		}

		public Vector3 localEulerAngles {
			get { return new Vector3(0, 0, Degrees(localAngle)); }
			set { localAngle = value.z; }
		}

		public Quaternion rotation {
			get { return new Quaternion(angle); }
			set { localAngle = value.angle - parentAngle; }
		}

		public Vector3 up {
			get { return Turn(Vector3.up, angle); }
		}

		public Vector3 right {
			get { return Turn(Vector3.right, angle); }
		}

		// Along the object's own axes.
		public virtual void Translate(Vector3 translation) {
			position += Turn(translation, angle);
		}

		// About the object's own axes.
		public virtual void Rotate(Vector3 eulers) {
			localAngle += eulers.z;
		}

		public virtual void RotateAround(Vector3 point, Vector3 axis, float degrees) {
			degrees *= axis.z;
			position = point + Turn(position - point, degrees);
			localAngle += degrees;
		}

		internal Vector3 TransformPoint(Vector3 point) {
			Vector3 scale = lossyScale;
			return position + Turn(new Vector3(point.x * scale.x, point.y * scale.y, point.z * scale.z), angle);
		}

		float angle {
			get { return localAngle + parentAngle; }
		}

		float parentAngle {
			get { return parentTransform == null ? 0 : parentTransform.angle; }
		}

		static Vector3 Turn(Vector3 v, float degrees) {
			double radians = degrees * Math.PI / 180;
			float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
			return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}

		// Read back in [0, 360), as Unity does.
		static float Degrees(float degrees) {
			float wrapped = degrees % 360;
			if (wrapped < 0)
				wrapped += 360;
			return wrapped >= 360 ? 0 : wrapped;
		}
	}
}
