using UnityEngine;

namespace FindNumber
{
	/// <summary>
	/// Board state of the find-number game: the next number to find and how many each team found.
	/// </summary>
	public class FindNumberGamePlay : MonoBehaviour
	{
		[HideInInspector]
		public int currentCheckeNumber;
		[HideInInspector]
		public int[] numberChecked = new int[3];

		/// <summary>
		/// A checked tile counts for its team; the expected number moves past it.
		/// </summary>
		public void UpdateCheckedNumberOnline(int getNumber, int getTeamID)
		{
			numberChecked [getTeamID]++;
			if (getNumber >= currentCheckeNumber) {
				currentCheckeNumber = getNumber + 1;
			}
		}
	}
}
