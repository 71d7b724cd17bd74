// Stand-in for Unity's Transform and Space; not Unity itself: local position/rotation/scale, a parent and an ordered child list.
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine {
	public enum Space { World, Self }

	public class Transform : Component {
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = new Vector3(1, 1, 1);
		internal Transform par;
		internal List<Transform> children = new List<Transform>();

		internal Transform() {
		}

		public Vector3 localPosition {
			get { return lp; }
			set { lp = value; }
		}

		public Quaternion localRotation {
			get { return lr; }
			set { lr = value; }
		}

		public Vector3 localScale {
			get { return ls; }
			set { ls = value; }
		}

		public Vector3 position {
			get { return (object)par == null ? lp : par.ToWorld(lp); }
			set { lp = (object)par == null ? value : par.ToLocal(value); }
		}

		public Quaternion rotation {
			get { return (object)par == null ? lr : Quaternion.Mul(par.rotation, lr); }
			internal set { lr = (object)par == null ? value : Quaternion.Mul(Quaternion.Inverse(par.rotation), value); }
		}

		// rotations are only about z, so the product of the local scales
		public Vector3 lossyScale {
			get { return (object)par == null ? ls : Vector3.Mul(par.lossyScale, ls); }
		}

		// keeps the world position, rotation and scale; the child goes to the end of the new parent's list
		public Transform parent {
			get { return par; }
			set {
				if ((object)par == (object)value) return;
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				if ((object)par != null) par.children.Remove(this);
				par = value;
				if ((object)value != null) value.children.Add(this);
				position = p;
				rotation = r;
				ls = (object)value == null ? s : Vector3.Div(s, value.lossyScale);
				Engine.Reparented(this);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Translate(float x, float y, float z, Space relativeTo) {
			Vector3 v = new Vector3(x, y, z);
			if (relativeTo == Space.Self) v = Quaternion.Rotate(rotation, v);
			position = Vector3.Add(position, v);
		}

		public void Translate(Vector3 translation) {
			position = Vector3.Add(position, Quaternion.Rotate(rotation, translation));
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = Vector3.Add(point, Quaternion.Rotate(q, Vector3.Sub(position, point)));
			rotation = Quaternion.Mul(q, rotation);
		}

		// a point in this transform's local space to world space
		internal Vector3 ToWorld(Vector3 v) {
			Vector3 r = Vector3.Add(lp, Quaternion.Rotate(lr, Vector3.Mul(ls, v)));
			return (object)par == null ? r : par.ToWorld(r);
		}

		// a world point to this transform's local space
		internal Vector3 ToLocal(Vector3 v) {
			Vector3 p = (object)par == null ? v : par.ToLocal(v);
			return Vector3.Div(Quaternion.Rotate(Quaternion.Inverse(lr), Vector3.Sub(p, lp)), ls);
		}
	}
}
