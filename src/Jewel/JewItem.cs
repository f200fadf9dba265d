using UnityEngine;

namespace Jewel
{
	/// <summary>
	/// A fighter's item (0 shield, 1 potion, 2 mana) and how many it holds.
	/// </summary>
	public class JewItem : MonoBehaviour
	{
		public TextMesh textItem;
		public int typeItem;
		public int numberItem;

		public void setTypeItem(int getTypeItem, int getNumberItem)
		{
			typeItem = getTypeItem;
			numberItem = getNumberItem;
			textItem.text = numberItem + "";
		}

		public void addItem(int getNumberItem)
		{
			numberItem = numberItem + getNumberItem;
			textItem.text = numberItem + "";
		}
	}
}
