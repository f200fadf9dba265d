/*
 * Shared base for ground units. InitGameObject wires a unit to its team, physics layer and
 * character-table row, attaches a pooled image and faces it toward the enemy side. Derived classes
 * decide when to call checkInteraction, which raycasts forward against the enemy mask, and Shoot,
 * a coroutine that spawns bullets in one of several patterns. Bullets are made by three helpers
 * that differ in how they move and whether they damage on contact. UpdateMovement applies velocity
 * through the rigidbody, with gravity while a jump is active.
 */
using UnityEngine;
using System.Collections;
using BaseGame;

namespace KingdomRush{
    public class FEWarrior : MonoBehaviour {
        public Transform thisTransform;
        public FECharacter characterEntity;
        public UVAnimationSprite uvAnimation;
        public Rigidbody rigidBody;

        protected int typeCharacter;

        protected Vector3 velocity = new Vector3(0,0,0);
        [HideInInspector]
        public Vector3 targetMove;

        protected int classCharacter;
        protected float speed;

        protected int typeShoot;
        /// <summary>
        /// 1 means moving and 2 means shooting in FETanker; InitGameObject sets 1.
        /// </summary>
        protected int AIState;
        protected float startTime;
        /// <summary>
        /// Ground height a jump lands on.
        /// </summary>
        protected float floorY;
        protected float intervaltimeShoot =2;
        protected float lengthShoot = 7;
        protected RaycastHit hit;
        /// <summary>
        /// Set to the spawn time so the first shot waits a full interval.
        /// </summary>
        protected float lastTimeShoot;

        protected void InitGameObject(int getTeamID, int getType){
            characterEntity.teamID = getTeamID;
            // The layer must match the enemy's raycast mask; checkInteraction searches the other
            // team's mask.
            gameObject.layer = (getTeamID == 1) ? BaseGameData.player1Layer: BaseGameData.player2Layer;

            typeCharacter = getType;
            // typeCharacter is a position in FEGameData.characters and also indexes imgWarriors,
            // so it must be valid for both lists.
            classCharacter = FEGameData.characters[typeCharacter].classCharacter;
            speed = 1.5f;
            characterEntity.imgObj = BaseGame.GameObjectPoolManager.pool.AddGameObject(FEGameData.objData.imgWarriors[typeCharacter], thisTransform.position, Quaternion.identity).transform;
            characterEntity.imgObj.parent = thisTransform;
            uvAnimation = characterEntity.imgObj.GetComponent<UVAnimationSprite>();
            typeShoot = FEGameData.characters[typeCharacter].shoot;
            // Team 1 faces 1 and any other team faces -1, so the two sides face each other.
            int faceD = (characterEntity.teamID == 1) ? 1: -1;
            characterEntity.changeFaceDirection(faceD);
            AIState = 1;
            characterEntity.isRun = true;
            characterEntity.isAttack = true;
            lastTimeShoot = Time.time;
        }

        protected void UpdateRender(int getState){
            // 1 stands, 2 attacks and 11 uses the tree material; any other value leaves the
            // material unchanged.
            if(getState ==1){
                uvAnimation.imgRender.sharedMaterial = uvAnimation.matStand;
            }else if(getState == 2){
                uvAnimation.imgRender.sharedMaterial = uvAnimation.matAttack;
            }else if(getState == 11){
                uvAnimation.imgRender.sharedMaterial = uvAnimation.matTree;
            }
        }

        protected bool checkInteraction(float getDistance){
            Vector3 direction = new Vector3(characterEntity.faceDirection,0, 0);
            // The ray starts 0.1 above the unit's position and runs along the facing direction.
            Ray ray = new Ray(new Vector3(thisTransform.position.x,thisTransform.position.y+0.1f,thisTransform.position.z), direction);
            int interactionMask = (characterEntity.teamID == 1)?BaseGameData.player2Mask: BaseGameData.player1Mask;
            if(Physics.Raycast(ray, out hit, getDistance, interactionMask)){
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an IEnumerator, so it must be started with StartCoroutine, as FETanker does;
        /// calling it directly spawns nothing.
        /// </summary>
        protected IEnumerator Shoot(int getTypeShoot, int getType, float getAngle, float getSpeed, float getDamage){
            switch(getTypeShoot){
            case 1:
                // Stand bullets are placed 1.5 right and 0.5 up from the unit.
                CreateShootStand(7, 0, 2*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            case 3:
                // Three trace bullets start at -80, -120 and -160 degrees, all downward since each
                // sine is negative.
                CreateShootTrace(2, -80, 2*getSpeed, getDamage);
                CreateShootTrace(2, -120, 2*getSpeed, getDamage);
                CreateShootTrace(2, -160, 2*getSpeed, getDamage);
                break;
            case 4:
                CreateShootTrace(3, -80, 2*getSpeed, getDamage);
                CreateShootTrace(3, -120, 2*getSpeed, getDamage);
                CreateShootTrace(3, -160, 2*getSpeed, getDamage);
                break;
            case 5:
                CreateShootLine(4, 0, 4*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            case 6:
                CreateShootStand(5, 0, 2*getSpeed, getDamage, thisTransform.position);
                break;
            case 7:
                CreateShootStand(6, 0, 2*getSpeed, getDamage, thisTransform.position + new Vector3(0.5f,0.5f,0));
                // A burst of ten line bullets 0.1 seconds apart, each at a random angle from 0 up
                // to 5 degrees, after one stand bullet.
                for(int i=0;i<10;i++){
                    CreateShootLine(1, Random.value*5, 4*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                    yield return new WaitForSeconds(0.1f);
                }
                break;
            case 32:
                CreateShootStand(6, 0, 2*getSpeed, getDamage, thisTransform.position + new Vector3(0.5f,0.5f,0));
                CreateShootLine(1, 0, 4*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            case 33:
                CreateShootLine(8, 0, 2*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            case 34:
                CreateShootTrace(9, -80, 2*getSpeed, getDamage);
                break;
            case 35:
                CreateShootLine(10, 0, 2*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            case 36:
                CreateShootLine(11, 0, 2*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            case 37:
                CreateShootLine(12, 0, 2*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            case 38:
                CreateShootLine(13, 0, 2*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            case 39:
                CreateShootLine(14, 0, 2*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            case 40:
                CreateShootTrace(15, -80, 2*getSpeed, getDamage);
                break;
            case 41:
                CreateShootLine(16, 0, 2*getSpeed, getDamage, thisTransform.position+new Vector3(1.5f,0.5f,0));
                break;
            // Pattern 2 and any unlisted number spawn nothing but still wait once.
            case 2:
                break;
            }
            // The final 0.1-second wait ends the coroutine after every pattern.
            yield return new WaitForSeconds(0.1f);
        }

        private void CreateShootTrace(int getType, float getAngle, float getSpeed, float getDamage){
            GameObject shoot = BaseGame.GameObjectPoolManager.pool.AddGameObject(FEGameData.objData.objShoot, thisTransform.position, Quaternion.identity);
            FEShoot entityShoot = shoot.GetComponent<FEShoot>();
            // The angle in degrees becomes a unit direction: -80 gives about (0.17, -0.98).
            Vector3 velocity = new Vector3(Mathf.Cos(getAngle*Mathf.PI/180),Mathf.Sin(getAngle*Mathf.PI/180),0);
            // Interaction 1 damages enemies and move type 3 traces; the trace target set just
            // below is 8 units to the right of the shooter.
            entityShoot.SetupBullet(characterEntity.teamID, getType, velocity*getSpeed, getDamage, 1, 3, Vector3.zero);

            MoveEntity moveEntity = shoot.GetComponent<MoveEntity>();
            moveEntity.SetupMoveTrace(thisTransform.position + new Vector3(8,0,0),getAngle);
        }

        private void CreateShootLine(int getType, float getAngle, float getSpeed, float getDamage, Vector3 getPosition){
            GameObject shoot = BaseGame.GameObjectPoolManager.pool.AddGameObject(FEGameData.objData.objShoot, getPosition, Quaternion.identity);
            FEShoot entityShoot = shoot.GetComponent<FEShoot>();
            Vector3 velocity = new Vector3(Mathf.Cos(getAngle*Mathf.PI/180),Mathf.Sin(getAngle*Mathf.PI/180),0);
            // Move type 1 sends the bullet in a straight line with the same velocity given to
            // MoveEntity.
            entityShoot.SetupBullet(characterEntity.teamID, getType, velocity*getSpeed, getDamage, 1, 1, thisTransform.position + new Vector3(8,0,0));

            MoveEntity moveEntity = shoot.GetComponent<MoveEntity>();
            moveEntity.SetupMove(velocity*getSpeed);
        }

        private void CreateShootStand(int getType, float getAngle, float getSpeed, float getDamage, Vector3 getPosition){
            GameObject shoot = BaseGame.GameObjectPoolManager.pool.AddGameObject(FEGameData.objData.objShoot, getPosition, Quaternion.identity);
            // Stand bullets are turned to face their angle instead of moving.
            shoot.transform.localEulerAngles += new Vector3(0,0,getAngle);
            FEShoot entityShoot = shoot.GetComponent<FEShoot>();
            Vector3 velocity = new Vector3(Mathf.Cos(getAngle*Mathf.PI/180),Mathf.Sin(getAngle*Mathf.PI/180),0);
            // Interaction 2 and move type 2: the bullet neither damages on contact nor moves.
            entityShoot.SetupBullet(characterEntity.teamID, getType, velocity*getSpeed, getDamage, 2, 2, Vector3.zero);
        }

        private bool isJumping;

        public void UpdateMovement(){
            // A frozen unit, whose isRun is cleared by the ice effect, skips movement entirely,
            // including jump gravity.
            if(!characterEntity.isRun){
                return;
            }

            if(isJumping){
                // Gravity of 20 units per second squared acts only during a jump.
                velocity.y += -20 * Time.deltaTime;

                // On landing the position snaps to floorY and vertical speed is cleared so the
                // unit does not sink further.
                if(thisTransform.position.y < floorY){
                    isJumping = false;
                    thisTransform.position = new Vector3(thisTransform.position.x, floorY, thisTransform.position.z);
                    velocity.y = 0;
                }
            }
            rigidbody.MovePosition(rigidbody.position + velocity * Time.deltaTime);
        }

        public void Jump(Vector3 getV){
            // Replaces the whole velocity, so the horizontal speed also comes from getV.
            velocity = getV;
            isJumping = true;
        }
    }
}
