/*
 * Base character component with a team id, clamped health and a status list; subclasses override
 * Hit.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BaseGame
{
	public class CharacterEntity : MonoBehaviour
	{
    	public Transform imgObj;
		
    	[HideInInspector]
		public int teamID;
		
    	public GameObject thisGameObject;
		public Transform thisTransform;
		public Rigidbody rigidBody;
		
		// Bar
		public Transform varBarHP;
		
    	protected float hp;
    	protected List<Status> listStatus = new List<Status>();
		
		protected float maxHP = 100.0f;
		
		protected void UpdateHP(float getHP)
		{
			// Adds the signed change, then clamps to 0..maxHP; with maxHP 100, 90 + 30 gives 100
			// and 10 - 25 gives 0.
			hp += getHP;
			// Min HP
			if(hp < 0)
			{
				hp = 0;
			}
			//Max HP
			else if(hp > maxHP)
			{
				hp = maxHP;
			}
		}
		
		public virtual void Hit(float getDamage)
		{

		}
	}
}
