using UnityEngine;
using System.Collections.Generic;

namespace Zuma
{
	public partial class ZumaZumaGamePlay : MonoBehaviour {

		/// <summary>
		/// Places the frog in the middle of the scene and lays the track as a spiral that winds in
		/// toward it, one point every line_width units, 40 units between turns. x_array and y_array
		/// hold the first point and then the step to each next point, as set_pos reads them.
		/// </summary>
		private void SetupLevel(int levelNum) {
			pos = new Vector2(sceneWidth / 2, sceneHeight / 2);
			List<float> tmpX = new List<float>();
			List<float> tmpY = new List<float>();
			float tmpRadius = sceneHeight / 2 - 10;
			float tmpAngle = 0;
			Vector2 tmpLast = new Vector2(pos.x + tmpRadius, pos.y);
			tmpX.Add(tmpLast.x);
			tmpY.Add(tmpLast.y);
			while (tmpRadius > pos_r + width) {
				tmpAngle = tmpAngle + line_width / tmpRadius;
				tmpRadius = tmpRadius - 40 * line_width / tmpRadius / (2 * Mathf.PI);
				Vector2 tmpPoint = new Vector2(pos.x + tmpRadius * Mathf.Cos(tmpAngle), pos.y + tmpRadius * Mathf.Sin(tmpAngle));
				tmpX.Add(tmpPoint.x - tmpLast.x);
				tmpY.Add(tmpPoint.y - tmpLast.y);
				tmpLast = tmpPoint;
			}
			x_array = tmpX.ToArray();
			y_array = tmpY.ToArray();
			levelRun("Level " + levelNum, levelNum, string.Empty);
		}
	}
}
