using System;
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// Shows the level's talks one by one; the talk button goes on to the next and hides the
	/// panel after the last.
	/// </summary>
	[Serializable]
	public class KingdomStoryManager
	{
		public GameObject talkPanel;
		public UnityEngine.UI.Text talkText;
		private int index;

		public void StartTalk()
		{
			this.index = -1;
			this.talkPanel.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { NextTalk(); });
			this.NextTalk();
		}

		private void NextTalk()
		{
			this.index++;
			if (this.index >= KingdomGameData.talks.Count)
			{
				this.talkPanel.SetActive(false);
				return;
			}
			this.talkPanel.SetActive(true);
			this.talkText.text = KingdomGameData.talks[this.index].talk;
		}
	}
}
