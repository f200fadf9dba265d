/*
 * Holds the player's coin balance and fires the cannon. SetupGameObject must run first to set
 * playerData, power 7 and the starting coins. Fire then charges power coins per shot, aims from
 * the cannon toward the target and starts the Shoot coroutine, which spawns pooled bullets in a
 * pattern chosen by typeShoot. CaptureFish credits a fish's coin value, and every balance change
 * is capped at 999999 and pushed to the input manager's coin label.
 */
using UnityEngine;
using System.Collections;

using BaseGame;
namespace FishJoy{
public class FishJoyPlayer : MonoBehaviour {

	public FishJoyCannon cannon;
	private int coin;
	
	public GameObject rodGun;
	
	public FishJoyMinerRod minerRod;
	
	private int numCapturedFishes;

	[HideInInspector]
	public int power;
	
	public void SetupGameObject (FishJoyPlayerData getPlayerData)
	{
		playerData = getPlayerData;
		numCapturedFishes = 0;
		power = 7;
		typeShoot = 7;
		cannon.SetPower (power);
		coin = FishJoyGameData.startGold;
		updateCoin (coin, false);
	}
	
	[HideInInspector]
	public int typeShoot;
	
	private float calDamage ()
	{
		// Cannon levels up to 7 gain 10 % per gun upgrade: power 5 with levelGuns[5] = 3 deals 5 ×
		// 1.3 = 6.5. Higher powers use the damage of the first special whose shoot matches, and
		// fall back to power if none does.
		if (power <= 7)
		{
			return (power * (1 + 0.1f * playerData.levelGuns[power]));
		}else
		{
			int sizeSpecial = FishJoyGameData.specials.Count;
			for (int i = 0; i < sizeSpecial; i++) {
				if (FishJoyGameData.specials[i].shoot == power)
				{
					return (FishJoyGameData.specials[i].damage);
				}
			}
		}
		return power;
	}
	
	/// <summary>
	/// Set only by SetupGameObject; calDamage indexes its levelGuns.
	/// </summary>
	private FishJoyPlayerData playerData;
	
	/*fire*/
	public void Fire (Vector3 targetPoint)
	{
		// power is re-read from the cannon on each shot, and the same value is both the coin cost
		// and the calDamage input.
		power = cannon.power;
		
		float speed = FishJoyGameData.speedBullet;
		// With fewer coins than the shot costs, nothing happens and nothing is charged; at power 7
		// a shot needs and takes 7 coins.
		if (coin < power)
		{
			return;
		}
		// Called with the cannon first, so the result points from the cannon to the target.
		float angle = calcDirection (cannon.thisTransform.position, targetPoint);
		cannon.Fire (angle);
		StartCoroutine (Shoot (typeShoot, angle, speed, calDamage (), targetPoint));
		updateCoin (-power, true);
	}
	
	/*cal direction*/
	private float calcDirection (Vector3 getTarget, Vector3 getOrgin)
	{
		// atan2 of first minus second, turned by 180°, is the angle from the first point to the
		// second. A target straight above the cannon gives atan2(−d, 0) = −90, then 90°.
		float angle = Mathf.Atan2 (getTarget.y - getOrgin.y, getTarget.x - getOrgin.x) * 180 / Mathf.PI;
		return angle+180;
	}
	
	/*capture fish*/
	public void CaptureFish (FishJoyCharacter getFish)
	{
		updateCoin (getFish.coin, true);
		numCapturedFishes++;
	}
	
	/*update coin*/
	private void updateCoin (int getCoin, bool getIncrease)
	{
		if (getIncrease)
		{
			coin += getCoin;
		}else{
			// A false flag replaces the balance, as SetupGameObject does with startGold.
			coin = getCoin;
		}
		if (coin > 999999)
		{
			coin = 999999;
		}
		FishJoyGameData.gamePlay.inputManager.SendEventUpdateCoin(coin);
	}
	
	/*shoot corotine*/
	IEnumerator Shoot(int getTypeShoot, float getAngle, float getSpeed, float getDamage, Vector3 getTarget)
	{
		switch (getTypeShoot) {
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
				// Levels 1–7 and special 9 fire one straight bullet at five times speedBullet.
				CreateShootLine(getTypeShoot, getAngle, getSpeed * 5,getDamage, getTarget,false);
				break;
			case 8:
				// Ten bullets 0.1 s apart, each turned by a random −5° to 5°, so firing lasts
				// about a second.
				for (int i = 0; i < 10; i++)
				{
					CreateShootLine(getTypeShoot, getAngle+ (Random.value - 0.5f) * 10 * 1, getSpeed * 5,  getDamage, getTarget, true);
					yield return new WaitForSeconds(0.1f);
				}
				break;
			case 9:
				CreateShootLine(getTypeShoot, getAngle, getSpeed * 5, getDamage, getTarget,false);
				break;
			case 10:
				// Four trace bullets leave at ±60° and ±120° at three times speed, each given a
				// fixed point (±3, ±3) instead of the click target.
				CreateShootTrace(getTypeShoot, 60, getSpeed * 3,  getDamage, new Vector3(-1*3, -1*3, 0));
				CreateShootTrace(getTypeShoot, -60 , getSpeed * 3,  getDamage, new Vector3(-1*3 , +1*3, 0));
				CreateShootTrace(getTypeShoot, 120 , getSpeed * 3, getDamage, new Vector3(1*3,-1*3, 0));
				CreateShootTrace(getTypeShoot, -120 , getSpeed * 3, getDamage, new Vector3(1*3, 1*3, 0));
				break;
			case 11:
				// One stand bullet of type 12 is placed first, then ten straight bullets follow
				// 0.1 s apart.
				CreateShootStand(12, getAngle, getSpeed * 5,  getDamage);
				for (int i = 0; i < 10; i++)
				{
					CreateShootLine(getTypeShoot, getAngle, getSpeed * 5, getDamage,getTarget, true);
					yield return new WaitForSeconds(0.1f);
				}
				break;
		}
		yield break;
	}
	
	/*create normal*/
	void CreateShootLine(int getTypeShoot, float getAngle, float getSpeed, float getDamage, Vector3 getTarget, bool getIsCollisionPlayer )
	{
		GameObject tmpBullet = GameObjectPoolManager.pool.AddGameObject(FishJoyGameData.objData.bulletGameObject, cannon.gunPoint.position, Quaternion.identity);
		FishJoyBullet bullet = tmpBullet.GetComponent<FishJoyBullet> ();
		// The direction is a unit vector from the angle in degrees, scaled by speed and given to
		// both the bullet and its MoveEntity.
		Vector3 dir = new Vector3 (Mathf.Cos (getAngle * Mathf.PI / 180), Mathf.Sin (getAngle * Mathf.PI / 180), 0);
		bullet.SetupBullet (getTypeShoot, dir * getSpeed, getDamage, getIsCollisionPlayer, 1, getTarget);
		MoveEntity move = tmpBullet.GetComponent<MoveEntity> ();
		move.SetupMove (dir * getSpeed);
	}
	
	/*create stand*/
	void CreateShootStand(int getTypeShoot, float getAngle, float getSpeed, float getDamage)
	{
		GameObject tmpBullet = GameObjectPoolManager.pool.AddGameObject(FishJoyGameData.objData.bulletGameObject, cannon.gunPoint.position, Quaternion.identity);
		// Only the stand bullet is rotated to the firing angle, and no MoveEntity motion is set up
		// for it here.
		tmpBullet.transform.localEulerAngles = tmpBullet.transform.localEulerAngles + new Vector3(0 ,0, getAngle);
		FishJoyBullet bullet = tmpBullet.GetComponent<FishJoyBullet> ();
		Vector3 dir = new Vector3 (Mathf.Cos (getAngle * Mathf.PI / 180), Mathf.Sin (getAngle * Mathf.PI / 180), 0);
		//--2 la dan tim
		bullet.SetupBullet (getTypeShoot, dir * getSpeed, getDamage, false, 2, Vector3.zero);
	}
	
	/*create bullet trace*/
	void CreateShootTrace (int getTypeShoot, float getAngle, float getSpeed, float getDamage, Vector3 getTarget)
	{
		GameObject tmpBullet = GameObjectPoolManager.pool.AddGameObject(FishJoyGameData.objData.bulletGameObject, cannon.gunPoint.position, Quaternion.identity);
		FishJoyBullet bullet = tmpBullet.GetComponent<FishJoyBullet> ();
		Vector3 dir = new Vector3 (Mathf.Cos (getAngle * Mathf.PI / 180), Mathf.Sin (getAngle * Mathf.PI / 180), 0);
		bullet.SetupBullet (getTypeShoot, dir * getSpeed, getDamage, false, 3, getTarget);
		
		MoveEntity move = tmpBullet.GetComponent<MoveEntity> ();
		// The trace bullet's path comes from SetupMoveTrace with the fixed point and angle, not
		// from dir.
		move.SetupMoveTrace (getTarget, getAngle);
	}
}
}
