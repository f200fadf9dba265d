using UnityEngine;

namespace BoomOnline
{
	/// <summary>
	/// The component on every robot, bomb, item and platform prefab: it holds the parts the entity drives and
	/// hands it the frame and the trigger calls, since nothing else ticks the game objects.
	/// </summary>
	public class UnityEntity : MonoBehaviour
	{
		public GameObject[] listGameObject;
		public SpriteRenderer thisRenderer;
		public Transform thisTransform;
		public Transform imgObj;
		public Rigidbody2D thisRigidbody;
		public Animator anim;
		public UnityEntityNetwork unityEntityNetwork;

		private Entity _entity;

		public Entity entity
		{
			get{ return _entity; }
			set{ _entity = value; }
		}

		void Update()
		{
			if(_entity != null)
				_entity.UpdateGame();
		}

		void OnTriggerEnter2D(Collider2D getCollider)
		{
			if(_entity != null)
				_entity.Interation(getCollider);
		}

		public void Destroy()
		{
			GameObject.Destroy(base.gameObject);
		}
	}
}
