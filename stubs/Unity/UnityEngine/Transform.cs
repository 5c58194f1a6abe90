// Stand-in for the engine's Transform: a plain replacement so the game's scripts run; not the engine.
// A child's world position is its parent's world position plus its local position (no turning or
// scaling of children); Euler angles add up the same way.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
		public Vector3 eulerAngles {
			get { return parentT == null ? localEulerAngles : parentT.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentT == null ? value : value - parentT.eulerAngles; }
		}

		public Transform parent { get { return parentT; } set { SetParent(value); } }

		public void SetParent(Transform p) {
			Vector3 pos = position, rot = eulerAngles;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			position = pos;
			eulerAngles = rot;
		}

		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public void Translate(Vector3 translation) { position += translation; }
		public Vector3 TransformDirection(Vector3 direction) { return direction; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
