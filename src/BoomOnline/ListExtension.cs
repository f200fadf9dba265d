using System.Collections.Generic;

namespace BoomOnline
{
	/// <summary>
	/// The list calls the robots make as list.safeAdd(x): BaseGame.BaseUnity3D's set semantics (no nulls, no duplicates).
	/// </summary>
	public static class ListExtension
	{
		public static void safeAdd<T>(this List<T> getListObjects, T getObject)
		{
			BaseGame.BaseUnity3D.safeAdd<T>(getListObjects, getObject);
		}

		public static void safeRemove<T>(this List<T> getListObjects, T getObject)
		{
			BaseGame.BaseUnity3D.safeRemove<T>(getListObjects, getObject);
		}
	}
}
