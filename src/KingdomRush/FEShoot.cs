/*
 * Bullet behaviour. After the pool hands out the bullet, SetupBullet must run first; it stores
 * team, type and movement settings, attaches a pooled image chosen by type, and records the spawn
 * height. Each frame Update moves the bullet through MoveEntity according to typeMove and removes
 * it when it leaves the play area or drops below its spawn height. Only interaction type 1 damages
 * characters of another team on contact, and hits, falls and exits all return the bullet and its
 * image to the pool.
 */
using UnityEngine;
using BaseGame;

namespace KingdomRush{
    public class FEShoot : MonoBehaviour {
        public Transform thisTransform;
        public MoveEntity myMove;
        public GameObject imgObj;

        //init data
        private int teamID;
        private int type;
        private int typeInteraction;
        private int typeMove;
        private Vector3 targetPosition;

        //physical
        private Vector3 velocity;
        private float power;
        private float floorY;

        public void SetupBullet(int getTeamID, int getType, Vector3 getVelocity, float getPower, int getTypeInteraction, int getTypeMove, Vector3 getTargetPosition){
            teamID = getTeamID;
            type = getType;
            typeInteraction = getTypeInteraction;
            typeMove = getTypeMove;
            targetPosition = getTargetPosition;

            // type indexes both the image list here and the explosion list used on impact, so both
            // lists need an entry for each bullet type in use.
            imgObj = BaseGame.GameObjectPoolManager.pool.AddGameObject(FEGameData.objData.shoots[type], thisTransform.position, thisTransform.rotation);
            imgObj.transform.parent = thisTransform;

            velocity = getVelocity;
            // Spawn height acts as the floor: a bullet that sinks below where it started explodes.
            floorY = thisTransform.position.y;
            power = getPower;
        }

        void Update(){
            // Type 2 does not move at all; the line and trace moves are both done by MoveEntity,
            // set up by the creator before the first frame.
            switch(typeMove){
            case 1://line
                myMove.UpdateMovementRotation();
                break;
            case 2://stand
                break;
            case 3://trace
                myMove.MoveTrace();
                break;
            }
            

            UpdateBorder();

            // This check runs even after UpdateBorder has removed the bullet in the same frame.
            if(thisTransform.position.y < floorY){
                BaseGame.GameObjectPoolManager.pool.AddGameObject(FEGameData.objData.explosions[type], thisTransform.position, Quaternion.identity);
                Destroy();
            }
        }

        void OnTriggerEnter(Collider getCollider){
            // Stand bullets use interaction 2, so they pass through characters without effect.
            if(typeInteraction == 1){
                FECharacter getCharacter = getCollider.GetComponent<FECharacter>();
                if(getCharacter!=null && getCharacter.teamID!=teamID){
                    // Damage is fixed at 10 and effect code 0 matches no FWEffect value, so a hit
                    // never changes a magic effect.
                    getCharacter.Hit(10, 0);
                    BaseGame.GameObjectPoolManager.pool.AddGameObject(FEGameData.objData.explosions[type], thisTransform.position, Quaternion.identity);
                    Destroy();
                }
            }
        }

        private void UpdateBorder(){
            if(IsOutOfScreen()){
                Destroy();
            }
        }

        private bool IsOutOfScreen(){
            // With width 8 and height 6 the area spans x from -12 to 12 and y from -9 to 9.
            if (thisTransform.position.x > FEGameData.width * 1.5f || thisTransform.position.x < -FEGameData.width * 1.5f || thisTransform.position.y > FEGameData.height * 1.5f || thisTransform.position.y < -FEGameData.height * 1.5f) {
                return true;
            }
            return false;
        }

        private void Destroy(){
            // The image is detached before both are pooled so each returns as a separate object.
            imgObj.transform.parent = null;
            BaseGame.GameObjectPoolManager.pool.RemoveGameObject(imgObj);
            BaseGame.GameObjectPoolManager.pool.RemoveGameObject(gameObject);
        }
    }
}
