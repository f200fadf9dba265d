/*
 * Subclass of UnityEntity that adds no members, so it behaves exactly like its base component.
 */
using UnityEngine;

namespace BattleTank
{
	public class UnityEntityAlone : UnityEntity
	{
	
	}
}
