// The engine stand-in's Instantiate (no engine counterpart of its own): copies a GameObject tree with its components' serialized fields,
// pointing references inside the tree at the copies, as the engine's Instantiate does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Host
{
	static class Cloner
	{
		static readonly Assembly engineAssembly = typeof(Object).Assembly;
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly FieldInfo idField = typeof(Object).GetField("instanceId", BindingFlags.Instance | BindingFlags.NonPublic);
		static int nextCloneId = 1 << 24;

		public static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject tmpSource = original as GameObject ?? (original as Component)?.gameObject;
			if (tmpSource == null)
			{
				// This is a shallow copy, so reference-type fields such as lists and arrays stay
				// shared with the original. Unity copies a ScriptableObject's serialized fields,
				// so its clone gets lists of its own.
				Object tmpCopy = (Object)memberwiseClone.Invoke(original, null);
				idField.SetValue(tmpCopy, nextCloneId++);
				tmpCopy.name = original.name + "(Clone)";
				return tmpCopy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject tmpClone = null;
			Engine.Build(() =>
			{
				tmpClone = CopyTree(tmpSource, map);
				foreach (KeyValuePair<object, object> p in map.ToList()) if (p.Key is Component) CopyFields((Component)p.Key, (Component)p.Value, map);
				tmpClone.name = tmpSource.name + "(Clone)";
				if (parent != null) tmpClone.transform.SetParent(parent, false);
				if (position.HasValue) tmpClone.transform.position = position.Value;
				if (rotation.HasValue) tmpClone.transform.rotation = rotation.Value;
				if (tmpSource.isAsset && (parent == null || !parent.gameObject.isAsset)) Engine.SetAsset(tmpClone, false);
				foreach (MonoBehaviour mb in tmpClone.GetComponentsInChildren<MonoBehaviour>(true)) Engine.ComponentAdded(mb);
			});
			return original is GameObject ? tmpClone : (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = source.tag; go.layer = source.layer; go.activeSelfFlag = source.activeSelfFlag;
			go.isAsset = source.isAsset;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component tmpCopy = (Component)Activator.CreateInstance(c.GetType(), true);
				tmpCopy.owner = go;
				go.components.Add(tmpCopy);
				map[c] = tmpCopy;
			}
			foreach (Transform t in source.transform.children)
			{
				GameObject tmpChild = CopyTree(t.gameObject, map);
				tmpChild.transform.SetParent(go.transform, false);
			}
			return go;
		}

		static void CopyFields(Component source, Component target, Dictionary<object, object> map)
		{
			if (source is Transform)
			{
				Transform s = (Transform)source, t = (Transform)target;
				t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
				if (s is RectTransform)
				{
					RectTransform rs = (RectTransform)s, rt = (RectTransform)t;
					rt.anchorMin = rs.anchorMin; rt.anchorMax = rs.anchorMax; rt.pivot = rs.pivot; rt.sizeDelta = rs.sizeDelta;
				}
				return;
			}
			if (source is Behaviour) ((Behaviour)target).enabled = ((Behaviour)source).enabled;
			for (Type ty = source.GetType(); ty != typeof(MonoBehaviour) && ty != typeof(Behaviour) && ty != typeof(Component); ty = ty.BaseType)
			{
				foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (Serialized(f, ty)) f.SetValue(target, CopyValue(f.GetValue(source), map));
				}
			}
		}

		static bool Serialized(FieldInfo f, Type owner)
		{
			if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			if (owner.Assembly == engineAssembly) return true;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object tmpMapped;
			if (map.TryGetValue(v, out tmpMapped)) return tmpMapped;
			Type t = v.GetType();
			if (v is Object || t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Array tmpArray = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = tmpArray;
				for (int i = 0; i < a.Length; i++) tmpArray.SetValue(CopyValue(a.GetValue(i), map), i);
				return tmpArray;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList tmpList = (IList)Activator.CreateInstance(t);
				map[v] = tmpList;
				foreach (object o in (IList)v) tmpList.Add(CopyValue(o, map));
				return tmpList;
			}
			if (t.IsSerializable && !(v is IEnumerable) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				object tmpCopy = Activator.CreateInstance(t, true);
				map[v] = tmpCopy;
				for (Type ty = t; ty != null && ty != typeof(object); ty = ty.BaseType)
				{
					foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (Serialized(f, ty)) f.SetValue(tmpCopy, CopyValue(f.GetValue(v), map));
					}
				}
				return tmpCopy;
			}
			// Collections other than arrays and List<T>, such as a Dictionary, come back as the
			// same instance, so the clone and the original share it. Unity does not serialize
			// dictionaries, so its clone keeps whatever its own field initializers made.
			return v;
		}
	}
}
