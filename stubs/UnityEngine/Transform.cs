// Stand-in for the engine's Transform and RectTransform (UnityEngine): the parent tree and local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		public bool hasChanged;

		internal void CopyFrom(Transform t)
		{
			localPos = t.localPos; localRot = t.localRot; localScl = t.localScl;
			parentTransform = t.parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(t)] = this;
			children.AddRange(t.children);
			foreach (Transform c in children) c.parentTransform = this;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; hasChanged = true; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; hasChanged = true; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; hasChanged = true; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTransform) return;
			Vector3 tmpPos = position; Quaternion tmpRot = rotation; Vector3 tmpScale = lossyScale;
			bool tmpWasActive = owner.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = tmpPos; rotation = tmpRot;
				Vector3 tmpParentScale = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(tmpScale.x, tmpParentScale.x), Div(tmpScale.y, tmpParentScale.y), Div(tmpScale.z, tmpParentScale.z));
			}
			if (p != null && p.owner.isAsset != owner.isAsset) Engine.SetAsset(owner, p.owner.isAsset);
			if (tmpWasActive != owner.activeInHierarchy) Engine.ActiveChanged(owner, owner.activeInHierarchy);
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
		public void SetSiblingIndex(int i) { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Insert(Mathf.Clamp(i, 0, parentTransform.children.Count), this); } }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentTransform) if (t == p) return true; return false; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string n in path.Split('/'))
			{
				t = t.children.Find(c => c.name == n && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		/// <summary>
		/// Scales along this transform's own axes by lossyScale, so under a rotated, non-uniformly
		/// scaled parent it can differ from Unity's full matrix.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space s) { Translate(new Vector3(x, y, z), s); }
		public void Translate(Vector3 v, Space s) { position += s == Space.World ? v : TransformDirection(v); }
		public void Translate(Vector3 v, Transform relativeTo) { position += relativeTo == null ? v : relativeTo.TransformDirection(v); }
		public void Rotate(Vector3 e) { Rotate(e, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space s) { Rotate(new Vector3(x, y, z), s); }
		public void Rotate(Vector3 e, Space s)
		{
			Quaternion q = Quaternion.Euler(e);
			if (s == Space.Self) localRotation = localRot * q; else rotation = q * rotation;
		}
		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate(Vector3 axis, float angle, Space s)
		{
			if (s == Space.Self) localRotation = localRot * Quaternion.AngleAxis(angle, axis); else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}
		public void LookAt(Transform t) { LookAt(t.position, Vector3.up); }
		public void LookAt(Vector3 p) { LookAt(p, Vector3.up); }
		public void LookAt(Vector3 p, Vector3 worldUp) { if (p != position) rotation = Quaternion.LookRotation(p - position, worldUp); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100, 100);
		/// <summary>
		/// Plain local x and y here with anchors ignored; Unity measures it from the anchors'
		/// reference point.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		/// <summary>
		/// Size is sizeDelta alone here, while Unity adds the anchors' span of the parent's rect;
		/// with equal anchors, the default, both give the same.
		/// </summary>
		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
	}
}
