// Stand-in for Unity's Transform and RectTransform: a hierarchy with positions, Find and sibling order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			// Only the parent's position is added here; Unity also applies the parents' rotation
			// and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		/// <summary>
		/// This returns the local scale alone, where Unity multiplies in every parent's scale.
		/// </summary>
		public Vector3 lossyScale { get { return localScale; } }
		public Vector3 forward { get { return localRotation * Vector3.forward; } }
		public Vector3 right { get { return localRotation * Vector3.right; } }
		public Vector3 up { get { return localRotation * Vector3.up; } }

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index)
		{
			// On a placeholder object, missing children are made up to the index; Unity throws for
			// an index out of range.
			while (index >= children.Count && gameObject.placeholder)
				new GameObject(name + " " + children.Count) { placeholder = true }.transform.SetParent(this, false);
			return children[index];
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			// By reference: a destroyed object detaching itself (p null) is equal to null by Unity's rule.
			if (ReferenceEquals(p, this)) return;
			Vector3 world = position;
			bool wasActive = gameObject != null && gameObject.activeInHierarchy;
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
			if (worldPositionStays) position = world;
			if (gameObject != null && !gameObject.destroyed && wasActive != gameObject.activeInHierarchy) Scheduler.ActiveChanged(gameObject, gameObject.activeInHierarchy);
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform child = t.children.FirstOrDefault(c => c.name == part);
				// Where Unity returns null for a missing name, a placeholder object here makes and
				// returns a new placeholder child.
				if (child == null && t.gameObject.placeholder)
				{
					GameObject made = new GameObject(part) { placeholder = true };
					made.transform.SetParent(t, false);
					child = made.transform;
				}
				if (child == null) return null;
				t = child;
			}
			return t;
		}

		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			if (parentTransform == null) return;
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(Mathf.Clamp(index, 0, parentTransform.children.Count), this);
		}
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public void Translate(Vector3 v) { localPosition += v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(Vector3 v, Space relativeTo) { Translate(v); }
		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 axis, float angle) { Rotate(axis * angle); }
		/// <summary>
		/// Empty here, where Unity turns the transform to face the target.
		/// </summary>
		public void LookAt(Transform target) { }
		public void LookAt(Vector3 target) { }
		/// <summary>
		/// This only adds the offset; Unity also applies rotation and scale.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + p; }
		public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }
		public Vector3 TransformDirection(Vector3 d) { return d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return d; }

		internal void CopyFrom(Transform other)
		{
			localPosition = other.localPosition;
			localRotation = other.localRotation;
			localScale = other.localScale;
			if (this is RectTransform r && other is RectTransform o)
			{
				r.anchoredPosition = o.anchoredPosition; r.sizeDelta = o.sizeDelta; r.anchorMin = o.anchorMin;
				r.anchorMax = o.anchorMax; r.pivot = o.pivot; r.offsetMin = o.offsetMin; r.offsetMax = o.offsetMax;
			}
		}

		/// <summary>This transform in the other's place in the hierarchy (an object's Transform turned RectTransform).</summary>
		internal void TakePlaceOf(Transform other)
		{
			parentTransform = other.parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(other)] = this;
			foreach (Transform child in other.children) { child.parentTransform = this; children.Add(child); }
			other.children.Clear();
			other.parentTransform = null;
		}
	}

	public enum Space { World, Self }

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
	}
}
