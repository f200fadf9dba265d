/*
 * Plain data holders: TeamData keeps level, exp, gold, a list of CharacterData and defaults of 10
 * damage and 100 maxHP, while CharacterData pairs a character type with an elemental type.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Dragonfight
{
	public class TeamData
	{
		public int level;
		public int exp;
		public int gold;
		public List<CharacterData> listCharacterDatas = new List<CharacterData>();		
		public float damage = 10.0f;
		public float maxHP = 100.0f;
	}
	public class CharacterData
	{
		public int typeCharacter;
		public int typeElemental = 10;
		
		public CharacterData(int getTypeCharacter,int getElemental)
		{
			typeCharacter = getTypeCharacter;
			typeElemental = getElemental;
		}		
	}
}
