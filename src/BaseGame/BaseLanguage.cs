/*
 * Converts each literal [n] marker in text into a newline.
 */
using UnityEngine;

namespace BaseGame
{
	public class BaseLanguage
	{
		public static string ProcessEnter(string getText)
		{
			return getText.Replace("[n]", "\n");
		}
	}
}
