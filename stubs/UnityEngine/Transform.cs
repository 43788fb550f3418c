// Stand-in for Unity's Transform: parent and children, Find by path, positions and scales as plain values.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		internal Transform Root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }

		internal IEnumerable<GameObject> Subtree()
		{
			yield return go;
			foreach (var c in children.ToArray())
				foreach (var g in c.Subtree()) yield return g;
		}

		public Transform parent
		{
			get { return parentT; }
			// Keeps localPosition; Unity's parent setter keeps the world position instead.
			set
			{
				if (parentT == value) return;
				Player.ChangeHierarchy(go, () =>
				{
					if (parentT != null) parentT.children.Remove(this);
					else Player.roots.Remove(go);
					parentT = value;
					if (value != null) { value.children.Add(this); go.inScene = false; }
					else { Player.roots.Add(go); go.inScene = true; }
				});
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (var part in name.Split('/'))
			{
				t = t.children.Find(c => c.go.name == part && !c.go.destroyed);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 position
		{
			get
			{
				Vector3 p = localPosition;
				for (var t = parentT; t != null; t = t.parentT)
					p = new Vector3(p.x * t.localScale.x + t.localPosition.x, p.y * t.localScale.y + t.localPosition.y, p.z * t.localScale.z + t.localPosition.z);
				return p;
			}
			set
			{
				var origin = parentT == null ? new Vector3(0, 0, 0) : parentT.position;
				localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
			}
		}

		/// <summary>
		/// Only subtracts the world position; Unity also undoes scale and rotation.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var o = position;
			return new Vector3(p.x - o.x, p.y - o.y, p.z - o.z);
		}

		/// <summary>
		/// Does nothing here; Unity rotates the transform.
		/// </summary>
		public void Rotate(float x, float y, float z) { }
	}
}
