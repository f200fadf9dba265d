using UnityEngine;

namespace BoomOnline
{
	public class Box : AbstractObject
	{
		public bool targeted;
		private GameObject _display;

		public Box(GamePlay getGamePlay, int getX, int getY, bool getCanDestroy, GameObject getDisplay) : base(getGamePlay)
		{
			canDestroy = getCanDestroy;
			_display = getDisplay;
			thisTransform = getDisplay.transform;
			_xN = getX;
			_yN = getY;
			map.addItem(this, getX, getY);
		}

		public void deleteBox()
		{
			Object.Destroy(_display);
			// A burnt box may leave one of the level's items while the stage holds fewer than its limit.
			if(Random.value < GameData.gameDesign.propProb && gamePlay.currentItemsNum < GamePlay.TOTAL_ITEM_ON_STAGE)
			{
				gamePlay.createItem(_xN, _yN);
			}
		}

		public void hitBox(string getDirection)
		{
		}
	}
}
