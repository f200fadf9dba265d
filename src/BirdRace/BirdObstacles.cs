/*
 * Groups an obstacle's children so the whole set can be shown or hidden together. StartGame sorts
 * the direct children into marker points and active elements, then hides everything. ActivateChild
 * and DeactivateChild toggle renderers and colliders together.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BaseGame;

namespace BirdRace
{
	public class BirdObstacles : MonoBehaviour {

		#region Public Variables
		public int levelDisplay;
		public List<GameObject> elements = new List<GameObject>();
		public List<Renderer> renders = new List<Renderer>();
		public List<Collider> colliders = new List<Collider>();
		public List<ParticleSystem> particles = new List<ParticleSystem>();
		public List<Transform> guiElements = new List<Transform>();
		public float maxDepth;
		public Transform thisTransform;
		#endregion

		#region StartGame
		public void StartGame()
		{
			thisTransform = transform;
			// Children whose names contain "Point" are markers, and the two trigger children are
			// skipped. Every other child adds one entry each to elements, renders and colliders,
			// which keeps the three lists aligned by index. The lists are appended to, not
			// cleared.
			foreach(Transform tmpElement in transform)
			{
				if(tmpElement.name.Contains("Point"))
				{
					guiElements.Add (tmpElement);
				}
				else if(tmpElement.name != "SpawnTriggerer" && tmpElement.name != "ResetTriggerer")
				{
					elements.Add(tmpElement.gameObject);
					renders.Add (tmpElement.gameObject.renderer);
					colliders.Add (tmpElement.gameObject.collider);
					
					Transform childParticle = tmpElement.gameObject.transform.FindChild ("ExplosionParticle");
					if(childParticle != null)
						particles.Add (childParticle.GetComponent<ParticleSystem>());
				}
			}
			DeactivateChild ();
		}
		#endregion
		
		#region DeActivateChild
		public void DeactivateChild()
		{
			for (int i = 0; i < elements.Count; i++) 
			{
				renders[i].enabled = false;
				colliders[i].enabled = false;
			}
			for (int i = 0; i < particles.Count; i++) 
			{
				particles[i].Stop ();
			}
		}
		#endregion
		
		#region ActivateChild
		/// <summary>
		/// Particles stopped by DeactivateChild are not restarted here.
		/// </summary>
		public void ActivateChild()
		{
			for (int i = 0; i < elements.Count; i++) 
			{
				renders[i].enabled = true;
				colliders[i].enabled = true;
			}
		}
		#endregion

	}
}
