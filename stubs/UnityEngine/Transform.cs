// Stands in for the Unity engine: Transform, the object tree; Find/FindChild create the children a script names.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		readonly HashSet<string> missing = new HashSet<string>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, parentTransform)) return;
			for (Transform t = p; t != null; t = t.parentTransform)
			{
				if (t == this) throw new InvalidOperationException("Cannot make a transform its own ancestor.");
			}
			Vector3 worldPos = position;
			bool before = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.RemoveAll(x => ReferenceEquals(x, this));
			parentTransform = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) position = worldPos;
			EngineLoop.HierarchyActivationChanged(gameObject, before);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentTransform != null) t = t.parentTransform;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		/// <summary>
		/// The child at the name or path "a/b"; each missing child on the way is created (active, empty),
		/// but one marked missing (MarkMissing) gives null.
		/// </summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.name == part && !c.destroyed) { next = c; break; }
				}
				if (next == null)
				{
					if (t.missing.Contains(part)) return null;
					// Here a missing child is created. Unity's Find returns null instead.
					GameObject go = new GameObject(part);
					go.transform.SetParent(t, false);
					next = go.transform;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string n) { return Find(n); }

		/// <summary>Stand-in only: the scene holds no child of that name here, so Find does not create it.</summary>
		public void MarkMissing(string childName) { missing.Add(childName); }

		public void DetachChildren()
		{
			foreach (Transform c in children.ToArray()) c.SetParent(null);
		}

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.parentTransform)
			{
				if (t == p) return true;
			}
			return false;
		}

		public int GetSiblingIndex() { return parentTransform == null ? EngineLoop.RootIndex(gameObject) : parentTransform.children.IndexOf(this); }

		public void SetSiblingIndex(int index)
		{
			// A root object is left in place here. Unity reorders roots within the scene.
			if (parentTransform == null) return;
			List<Transform> list = parentTransform.children;
			list.RemoveAll(x => ReferenceEquals(x, this));
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public Vector3 TransformVector(Vector3 v) { return rotation * Vector3.Scale(lossyScale, v); }

		public void Translate(Vector3 translation) { position += translation; }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		/// <summary>
		/// Both LookAt overloads do nothing here. Unity turns the forward axis toward the target.
		/// </summary>
		public void LookAt(Transform target) { }

		public void LookAt(Vector3 worldPosition) { }
	}

	public sealed partial class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
		public Vector2 pivot { get; set; }
		/// <summary>
		/// Unity places the rect's origin at minus pivot times size, and its size depends on the
		/// anchors as well. Here x and y are always zero and the size is just sizeDelta.
		/// </summary>
		public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
	}
}
