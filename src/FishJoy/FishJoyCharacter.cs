/*
 * Drives one pooled fish. SetupFishJoyCharacter loads species data, and the spawner fills the
 * speed and turn schedules. setDirection turns a heading and speed into a velocity. Each frame
 * Update either runs the capture countdown or moves the fish, applies its next scheduled speed
 * ratio, and eases it toward a pending heading at 60 degrees per second. A captured fish spawns a
 * coin, reports to the player and removes itself. Speed must be set before changeDirection,
 * because setDirection reads it.
 */
using UnityEngine;
using BaseGame;
namespace FishJoy {
public class FishJoyCharacter : CharacterEntity
{
    private float captureRate = 0.5f;
    private static readonly float captureDuration = 0.5f;
    /// <summary>
    /// Multiplier on velocity in UpdateMovement. UpdateChangeSpeed replaces it with entries from
    /// listChangeSpeeds.
    /// </summary>
    private float ratioSpeed = 4;

    public FishJoyUVAnimation uvAnimation;

    private bool moving;
    private bool canTurning;
    private bool hasShown;
    private bool captured;
    private float rotation;
    private float changeDirCounter;
    private float capturingCounter;
    /// <summary>
    /// A value of -1000 means no turn is in progress. Any other value is the heading Update rotates
    /// toward.
    /// </summary>
    private float _destRotation;
    private Vector3 velocity;
    private int type;


    [HideInInspector]
    public float speed; // processed speed

    [HideInInspector]
    public int coin;
    [HideInInspector]
    public float typeWidth;
    [HideInInspector]
    public float typeHeight;

    private float timeChangeSpeed;
    /// <summary>
    /// Number of scheduled speed changes and turns. The speed and turn lists are indexed up to this
    /// count.
    /// </summary>
    [HideInInspector]
    public int numberChange;
    [HideInInspector]
    public float[] listTimeChangeSpeeds;
    [HideInInspector]
    public float[] listChangeSpeeds;
    [HideInInspector]
    public float[] listTimeChangeRatations;
    [HideInInspector]
    public float[] listChangeRotations;
    [HideInInspector]
    public int indexTimeChangeSpeeds;
    [HideInInspector]
    public int indexChangeSpeeds;
    [HideInInspector]
    public int indexTimeChangeRatations;
    [HideInInspector]
    public int indexChangeRotations;

    public void SetupFishJoyCharacter(int getType)
    {
        type = getType;

        typeWidth = FishJoyGameData.fishs[type].typeWidth;
        typeHeight = FishJoyGameData.fishs[type].typeHeight;
        coin = FishJoyGameData.fishs[type].coin;
        captureRate = FishJoyGameData.fishs[type].captureRate;

        uvAnimation.uvAnimationTileY = FishJoyGameData.fishs[type].numberFrame;

        imgObj.renderer.material.mainTexture = FishJoyGameData.objData.imgFishs[getType];
        // The quad scales with the species size times the screen scale. Width 2, height 1 and
        // scale 0.5 give (1, 0.5, 0).
        imgObj.localScale = new Vector3(FishJoyGameData.fishs[type].typeWidth, FishJoyGameData.fishs[type].typeHeight, 0) * FishJoyGameData.scaleScreen;
        // No turn is pending after setup.
        _destRotation = -1000;
        moving = true;		//true thi di chuyen fist
        canTurning = false;
        hasShown = false;	//true thi bat dau check border khi ra ngoai man hinh 
        captured = false;
        changeDirCounter = 0;

        uvAnimation.startFrame = 0;
    }

    public void SetPosition(Vector3 getPosition)
    {
        thisTransform.position = getPosition;
    }

    public void changeDirection()
    {
        // Each call uses one turn offset and the next delay. With numberChange 5, at most five
        // turns happen. The turn itself is only scheduled here, and Update carries it out
        // gradually.
        if (indexChangeRotations < numberChange)
        {
            bool boolChange = true;
            if (boolChange)
            {
                float rotAdd = listChangeRotations[indexChangeRotations];
                indexChangeRotations++;
                // The target is relative to the current heading. From 180, an offset of -70 aims
                // at 110.
                _destRotation = rotation + rotAdd;
                changeDirCounter = listTimeChangeRatations[indexTimeChangeRatations];
                indexTimeChangeRatations++;
            }
            else
            {
                changeDirCounter = listTimeChangeRatations[indexTimeChangeRatations - 1];
            }
        }
    }
    public void changeDirection(float dir)
    {
        //bat dau bien di chuyen den man hinh
        setDirection(dir);
        //thay doi goc sau mot khoang thoi gian - set thoi gian 
        changeDirCounter = listTimeChangeRatations[indexTimeChangeRatations];
        indexTimeChangeRatations++;
    }
    public void setDirection(float dir)
    {
        // The heading is stored as given. Velocity comes from speed; dir 180 with
        // speed 2 gives (-2, 0).
        rotation = dir;
        velocity.x = speed * Mathf.Cos(dir * Mathf.PI / 180);
        velocity.y = speed * Mathf.Sin(dir * Mathf.PI / 180);
        velocity.z = 0;
        imgObj.localEulerAngles = new Vector3(0, 180, -rotation);
    }
    private bool canBeCaptured(float getPower)
    {
        // The power adds 5% per point to the species rate. With rate 0.5 and power 4, 0.5 × 1.2 =
        // 0.6, so about 60% of hits capture.
        return captureRate * (1 + getPower * 0.05) > Random.value;
    }
    public override void Hit(float getPower)
    {
        if (canBeCaptured(getPower))
        {
            moving = false;
            captured = true;
            capturingCounter = captureDuration;
            // Frame 4 of the UV strip is the captured look.
            uvAnimation.startFrame = 4;
        }
    }
    private void Start()
    {
        OnSpawn();
    }
    private void OnSpawn()
    {
    }
    private void Update()
    {
        if (captured)
        {
            capturingCounter -= Time.deltaTime;
            if (capturingCounter <= 0)
            {
                FishJoyCoin fishJoyCoin = GameObjectPoolManager.pool.AddGameObject(FishJoyGameData.objData.coinGameObject, thisTransform.position, Quaternion.identity).GetComponent<FishJoyCoin>();
                fishJoyCoin.SetupCoin(new Vector3(-7,-5.2f, 0));			
				FishJoyGameData.gamePlay.fishPlayer.CaptureFish(this);
				Destroy();
            }
            // A captured fish skips movement, turning and border checks until it is removed.
            return;
        }
        if (moving)
        {
            UpdateChangeSpeed();
            UpdateMovement();
            UpdateBorder();
        }
        // The rotation step is limited to 60 degrees per second. Once the next step would reach or
        // pass the target, the fish snaps to it and clears the pending turn.
        if (_destRotation != -1000)
        {
            float diff = _destRotation - rotation;
            float speedRot = 60f * Time.deltaTime;//toc do xoay
            float rot = diff > 0 ? speedRot : -speedRot;
            float newRot = rotation + rot;
            if (diff == 0 || (rot > 0 && newRot >= _destRotation) || (rot < 0 && newRot <= _destRotation))
            {
                setDirection(_destRotation);
                _destRotation = -1000;
            }
            else
                setDirection(newRot);
        }
        else
        {
            changeDirCounter -= Time.deltaTime;
            // Turns start only after the fish has come well onto the screen (canTurning), so fish
            // entering from the side do not veer away before they appear.
            if (changeDirCounter <= 0 && canTurning)
            {
                changeDirection();
            }
        }
    }
    private void Destroy(){
		GameObjectPoolManager.pool.RemoveGameObject(gameObject);
		FishJoyGameData.gamePlay.fishManager.RemoveFish(this);		
	}
    private void UpdateBorder()
    {
        // A fish spawns off screen. It is only removed for leaving after it has first been inside
        // the 1.5× bounds.
        if (hasShown)
        {
            if (isOutOfScreen())
                Destroy();
        }
        else
        {
            if (!isOutOfScreen())
                hasShown = true;
        }
    }
    private bool isOutOfScreen()
	{		
		if((thisTransform.position.x > FishJoyGameData.width*1.5f) || (thisTransform.position.x < -FishJoyGameData.width*1.5f) || (thisTransform.position.y > FishJoyGameData.height*1.5f) || (thisTransform.position.y < -FishJoyGameData.height*1.5f))
		{
			return true;
		}else{
			// Coming inside 80% of the half-size in both axes enables turning. Nothing turns this
			// flag off again in this class.
			if ((thisTransform.position.x > -FishJoyGameData.width*0.8f) && (thisTransform.position.x < FishJoyGameData.width*0.8f) && (thisTransform.position.y > -FishJoyGameData.height*0.8f) && (thisTransform.position.y < FishJoyGameData.height*0.8f)) {        
				canTurning = true;
			}
		}
		return false;
	}
    public void UpdateMovement()
    {
        // Moves through the rigidbody by ratioSpeed × velocity per second. Ratio 4 and velocity
        // (-2, 0) give 8 units per second to the left.
        rigidbody.MovePosition(rigidbody.position + ratioSpeed * velocity * Time.deltaTime);
    }
    private void UpdateChangeSpeed()
    {
        if (indexTimeChangeSpeeds < numberChange)
        {
            // The timer counts down. When it drops below zero, the fish loads the next delay and
            // the next speed ratio as a pair.
            timeChangeSpeed -= Time.deltaTime;
            if (timeChangeSpeed < 0)
            {
                timeChangeSpeed = listTimeChangeSpeeds[indexTimeChangeSpeeds];
                indexTimeChangeSpeeds++;

                ratioSpeed = listChangeSpeeds[indexChangeSpeeds];
                indexChangeSpeeds++;
            }
        }
    }
}
}
