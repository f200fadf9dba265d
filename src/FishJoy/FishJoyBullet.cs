/*
 * Runs one pooled bullet. SetupBullet stores its settings and attaches a pooled shot sprite chosen
 * by type. Each frame Update moves the bullet through MoveEntity and removes it once it passes the
 * screen margin. A bullet either explodes on reaching its target point or explodes when its
 * trigger meets a CharacterEntity. An explosion leaves an effect and a web that carries the
 * bullet's type and power.
 */
using UnityEngine;
using BaseGame;
namespace FishJoy {
public class FishJoyBullet : MonoBehaviour {
	
	public Transform thisTransform;
	
	public MoveEntity myMove;
	public GameObject imgObj;
	
	/// <summary>
	/// Shot type; it indexes both the shoots and explosions arrays, so every type needs an entry in
	/// each.
	/// </summary>
	private int type;
	/// <summary>
	/// True: the bullet explodes only on contact with a character. False: it explodes only at
	/// targetPosition.
	/// </summary>
	private bool isCollisionPlayer;
	private int typeMove;
	private Vector3 targetPosition;
	private Vector3 velocity;
	private float power;
	
	public void SetupBullet(int getTypeShoot, Vector3 getVelocity, float getPower, bool getIsCollisionPlayer, int getTypeMove,Vector3 getTargetPosition){
		type = getTypeShoot;
		isCollisionPlayer = getIsCollisionPlayer;
		typeMove = getTypeMove;
		targetPosition = getTargetPosition;		
		// The sprite comes from the pool and is parented to the bullet, so it follows the bullet
		// until Destroy detaches it.
		imgObj = GameObjectPoolManager.pool.AddGameObject(FishJoyGameData.objData.shoots[type]  , thisTransform.position, thisTransform.rotation);			
		imgObj.transform.parent = thisTransform;
		velocity = getVelocity;
		power = getPower;
	}
	
	void Update () {
		// Move mode: 1 rotates along a heading, 2 keeps the bullet still, 3 follows a trace. Any
		// other value leaves it unmoved.
		switch (typeMove) {
		case 1:
			myMove.UpdateMovementRotation();
			break;
		case 2:
			break;
		case 3:
			myMove.MoveTrace();
			break;
		}
		UpdateBorder();
		if(!isCollisionPlayer){
			// The squared-distance test avoids a square root. 0.2 means the bullet explodes within
			// about 0.45 units of the target.
			if((thisTransform.position - targetPosition).sqrMagnitude < 0.2f){
				Explosion();
				Destroy();
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(isCollisionPlayer){
			CharacterEntity ce = other.GetComponent<CharacterEntity>();
			if(ce != null)
			{
				Explosion();
				Destroy();
			}
		}
	}
	private void Explosion()
	{
		Debug.Log("explosion : "+type);
		GameObjectPoolManager.pool.AddGameObject(FishJoyGameData.objData.explosions[type] , thisTransform.position, Quaternion.identity);
		GameObject go = GameObjectPoolManager.pool.AddGameObject(FishJoyGameData.objData.webGameObject, thisTransform.position, Quaternion.identity) as GameObject;
		// The web gets the bullet's type and power. Power is what FishJoyCharacter.Hit turns into
		// capture odds.
		go.GetComponent<FishJoyWeb>().SetupFishJoyWeb(type,power, 1);
	}
	void UpdateBorder()
	{
		if(IsOutOfScreen()){
			Destroy();
		}
	}
	private bool IsOutOfScreen()
	{		
		// The margin is half a screen size past each edge. With width 10, x above 15 or below -15
		// counts as outside.
		if ((thisTransform.position.x > FishJoyGameData.width*1.5f) || (thisTransform.position.x < -FishJoyGameData.width*1.5f) || (thisTransform.position.y > FishJoyGameData.height*1.5f) || (thisTransform.position.y < -FishJoyGameData.height*1.5f)) {        
			return true;
		}
		return false;
	}
	private void Destroy()
	{		
		// The sprite is detached first, so the bullet and its image go back to the pool as two
		// separate objects.
		imgObj.transform.parent = null;
		GameObjectPoolManager.pool.RemoveGameObject(imgObj);
		GameObjectPoolManager.pool.RemoveGameObject(gameObject);
	}
}
}
