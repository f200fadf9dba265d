/*
 * Translates English strings to Vietnamese when BaseGameData.language is 2, using a linear search
 * of the loaded entries for an exact English match. Strings with no match, and any other language
 * value, leave the text unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BaseGame
{
	[System.Serializable]
	public class BaseTranslateLanguage
	{
		public UnityEngine.UI.Text[] texts;

		public static string GetText(List<XmlBaseLanguage> getLanguages, string getString)
		{
			if (BaseGameData.language == 2)
			{
				for (int i = 0; i < getLanguages.Count; i++)
				{
					if (getLanguages[i].english == getString)
					{
						getString = getLanguages[i].vietnamese;
						break;
					}
				}
			}
			return getString;
		}

		public void TranslateLanguage(List<XmlBaseLanguage> getLanguages)
		{
			for (int i = 0; i < texts.Length; i++)
			{
				if (BaseGameData.language == 2)
				{
					for (int j = 0; j < getLanguages.Count; j++)
					{
						if (getLanguages[j].english == texts[i].text)
						{
							texts[i].text = getLanguages[j].vietnamese;
							break;
						}
					}
				}
			}
		}
	}
}
