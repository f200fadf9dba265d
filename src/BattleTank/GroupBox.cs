/*
 * Groups destructible boxes. Start turns each entity in listEntity into a Box of type 1 when this
 * object's name field is "Brick", otherwise type 2. Each Box reports back through CheckDestroy,
 * and the whole group is destroyed when the count reaches the length of listGameObject, not
 * listEntity.
 */
using UnityEngine;
using BaseGame;

namespace BattleTank
{
	public class GroupBox : MonoBehaviour 
	{
		public GameObject[] listGameObject;
		public UnityEntity[] listEntity;

		public string name;

		public Transform thisTransform;
		public SpriteRenderer thisRenderer;
		
		public int listBoxDestroy;

		void Start()
		{
			int tmpType;
			
			if (name == "Brick")
			{
				tmpType = 1;
			}
			else
			{
				tmpType = 2;
			}

			for (int i = 0; i < listEntity.Length; i++) 
			{
				listEntity[i].entity = new Box(listEntity[i].thisTransform, listEntity[i].thisRenderer, tmpType, this);
			}

		}

		public void CheckDestroy(Box getBox)
		{
			listBoxDestroy ++;
			if (listBoxDestroy >= listGameObject.Length)
			{
				Debug.Log("DESTROY GROUP BOX--------------------------");
				Destroy(this.gameObject);
			}
		}
	}
}
