// Stand-in for the HOTween tween engine (namespaces Holoville.HOTween and Holoville.HOTween.Plugins): property tweens along a
// Vector3 path, run by the frame loop from a hidden "HOTween" object, as HOTween's own component does.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween
{
	public enum EaseType { Linear }

	public enum PathType { Linear }

	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	public class TweenParms
	{
		internal string propertyName;
		internal PlugVector3Path plugin;
		internal bool autoKill = true, speedBased;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string p_propName, PlugVector3Path p_plugin) { propertyName = p_propName; plugin = p_plugin; return this; }
		public TweenParms AutoKill(bool p_active) { autoKill = p_active; return this; }
		public TweenParms SpeedBased() { speedBased = true; return this; }
		/// <summary>
		/// The ease is dropped, so every tween here moves at constant speed along the path; HOTween
		/// itself eases by the type given or by its default.
		/// </summary>
		public TweenParms Ease(EaseType p_easeType) { return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function) { onComplete = p_function; return this; }
	}

	public class Tweener
	{
		public float timeScale = 1f;
		public bool isComplete { get; private set; }
		public float fullElapsed { get; private set; }
		public float fullDuration { get; private set; }
		internal readonly object target;
		readonly TweenParms parms;
		readonly PropertyInfo property;
		readonly Vector3[] points;
		readonly float length;

		internal Tweener(object p_target, float p_duration, TweenParms p_parms)
		{
			target = p_target;
			parms = p_parms;
			property = target.GetType().GetProperty(parms.propertyName);
			points = parms.plugin.Points((Vector3)property.GetValue(target, null));
			for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
			fullDuration = parms.speedBased ? length / p_duration : p_duration;
		}

		// Moves along the path by length at constant speed; a Linear ease.
		internal void Update(float p_deltaTime)
		{
			fullElapsed = Mathf.Min(fullElapsed + p_deltaTime * timeScale, fullDuration);
			float tmpLeft = fullDuration > 0 ? length * fullElapsed / fullDuration : length;
			int i = 1;
			for (; i < points.Length - 1 && tmpLeft > Vector3.Distance(points[i - 1], points[i]); i++) tmpLeft -= Vector3.Distance(points[i - 1], points[i]);
			Vector3 tmpPosition = points.Length > 1 ? Vector3.MoveTowards(points[i - 1], points[i], tmpLeft) : points[0];
			property.SetValue(target, tmpPosition, null);
			Transform tmpTransform = target as Transform;
			if (parms.plugin.orientToPath && tmpTransform != null && points.Length > 1) tmpTransform.LookAt(tmpPosition + (points[i] - points[i - 1]));
			if (fullElapsed < fullDuration) return;
			isComplete = true;
			if (parms.autoKill) Kill();
			if (parms.onComplete != null) parms.onComplete();
		}

		public void Kill() { HOTween.tweens.Remove(this); }
	}

	public class HOTween : MonoBehaviour
	{
		internal static readonly List<Tweener> tweens = new List<Tweener>();

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			if (GameObject.Find("HOTween") == null)
			{
				tweens.Clear();
				GameObject tmpObject = new GameObject("HOTween");
				tmpObject.AddComponent<HOTween>();
				DontDestroyOnLoad(tmpObject);
			}
			Tweener tmpTweener = new Tweener(p_target, p_duration, p_parms);
			tweens.Add(tmpTweener);
			return tmpTweener;
		}

		void Update()
		{
			foreach (Tweener t in tweens.ToArray())
			{
				Object tmpObject = t.target as Object;
				if (t.target is Object && tmpObject == null) t.Kill();
				else if (!t.isComplete) t.Update(Time.deltaTime);
			}
		}
	}
}

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Path
	{
		readonly Vector3[] path;
		readonly bool isRelative;
		internal bool orientToPath;

		public PlugVector3Path(Vector3[] p_path, bool p_isRelative, PathType p_type) { path = p_path; isRelative = p_isRelative; }

		public PlugVector3Path OrientToPath() { orientToPath = true; return this; }

		// A relative path starts where the property is; otherwise the path starts from the property's value when it is elsewhere.
		internal Vector3[] Points(Vector3 p_start)
		{
			List<Vector3> tmpPoints = new List<Vector3>();
			if (!isRelative && path[0] != p_start) tmpPoints.Add(p_start);
			foreach (Vector3 p in path) tmpPoints.Add(isRelative ? p - path[0] + p_start : p);
			return tmpPoints.ToArray();
		}
	}
}
