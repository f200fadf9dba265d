/*
 * Trigger callbacks keep a warrior's inRange list and each enemy's warrior registry in step.
 * Entering opponents are added and switch the warrior into its attack state, and leaving ones are
 * removed. WarriorEntity then fires a projectile at the first inRange entry, and for typeWarrior 2
 * it also spawns three allies through the wave manager.
 */
using UnityEngine;
using System.Collections.Generic;
using BaseGame;


namespace KingdomRush {
public class KingdomWarriorTrigger : MonoBehaviour {
	public KingdomProperties warriorScript;
	// Use this for initialization
	void Start () 
	{
		// Searches the parent's children, so the trigger collider is expected to sit beside the
		// warrior's KingdomProperties under one shared parent.
		warriorScript = transform.parent.gameObject.GetComponentInChildren<KingdomProperties>();
	}
	
	void OnTriggerEnter(Collider col) {
		GameObject go = col.gameObject;
		// Skips inactive objects, objects that are no warrior and ones already at zero health.
		if(!go.active || !PoolManager.KingdomProps.ContainsKey(go.name) || PoolManager.KingdomProps[go.name].health <= 0){
			return;
		}
		
		KingdomProperties prop = go.GetComponent<KingdomProperties>();
		// Same-team contacts are ignored. An enemy is added on every entry, so re-entering adds
		// another list entry.
		if(prop.teamID != warriorScript.teamID ){
			Debug.Log("cham roi" + prop.teamID + " : " +warriorScript.teamID);
			warriorScript.inRange.Add(go);
			prop.AddWarrior(warriorScript);
			warriorScript.TranslateFSMAI((int)Define.AI.Attack);
		}
	}
	
	void OnTriggerExit(Collider col)	
	{
		GameObject go = col.gameObject;
		KingdomProperties prop = col.gameObject.GetComponent<KingdomProperties>();
		// Exit acts on any object that has KingdomProperties, without the active, pool or health
		// checks that entry uses.
		if(prop != null && prop.teamID != warriorScript.teamID){
			warriorScript.inRange.Remove(col.gameObject);
			prop.RemoveWarrior(warriorScript);
		}
	} 
	
}
}


namespace KingdomRush{
	public class WarriorEntity : CharacterEntity {
		public GameObject projectile;
		public GameObject imgProjectile;
		public Transform shotPos;
		AttackEntity attack = new AttackEntity();
		[HideInInspector]
		public  List<GameObject> inRange = new List<GameObject>();
		public List<GameObject> summonWarriors = new List<GameObject>();
		
		protected float damage = 10;
		protected int typeWarrior;
		
		protected void SummonWarrior(){
			KingdomGameData.gamePlay.waveManager.SpawnWarrior(1, 0, 1, teamID, 3);
			KingdomGameData.gamePlay.waveManager.SpawnWarrior(1, 0, 2, teamID, 3);
			KingdomGameData.gamePlay.waveManager.SpawnWarrior(1, 0, 3, teamID, 3);
			
		}

		protected void Attack(){
			// Summoning happens on every Attack call, before targeting and even when no target is
			// in range.
			if(typeWarrior == 2){
				SummonWarrior();
			}
			List<Transform> targets = GetTargets();
			for(int i = 0; i < targets.Count; i++) {
				attack.InstantiateProjectile(targets[i], projectile, imgProjectile, 
					                             shotPos, damage, teamID);
			}
		}
		
		/// <summary>
		/// Returns at most targetsCounter (1) transforms, in inRange order. For example, three
		/// enemies in range yield only the first, and none yields an empty list, so Attack fires
		/// nothing.
		/// </summary>
		List<Transform> GetTargets() {
			int targetsCounter = 1;
			List<Transform> targets = new List<Transform>();
			for (int i = 0; i < inRange.Count; i++) {
				if (targets.Count == targetsCounter) break;
				Transform trans = inRange[i].transform;
				targets.Add(trans);
			}
			return targets;
		}
	}
}
