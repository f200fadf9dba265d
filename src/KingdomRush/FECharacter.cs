/*
 * Per-unit combat state for a character. It holds hit points, team, facing and an ice status that
 * freezes running and attacking for ten seconds. Hit first applies a magic effect through
 * interactionEffect and then subtracts damage, so a killing blow still sets the effect before the
 * unit is removed. Death spawns a blood object from the pool and returns both the body and its
 * image object to the pool.
 */
using UnityEngine;

namespace KingdomRush{
    public class FECharacter : MonoBehaviour {
        public Transform thisTransform;
        public Transform imgObj;
        [HideInInspector]
        public int layerCollider;
        [HideInInspector]
        public int teamID = 1;
        [HideInInspector]
        public float hp = 7;
        [HideInInspector]
        public float orginHP;
        [HideInInspector]
        public bool isRun;
        [HideInInspector]
        public bool isAttack;
        [HideInInspector]
        public int faceDirection;

        [HideInInspector]
        public bool effectMagicIce;
        private float startTimeIce;
        public void UpdateRender(Texture2D getTexture){
            imgObj.renderer.material.mainTexture = getTexture;
        }

        /// <summary>
        /// Meant to be called once per frame by the owner, as FETanker.Update does, so the ice
        /// timer is checked every frame and run and attack flags are refreshed.
        /// </summary>
        public void updateState(){
            if(effectMagicIce){
                isRun = false;
                isAttack = false;
                // Ice lasts ten seconds from startTimeIce; once it expires, the next call takes
                // the else branch and sets isRun and isAttack back to true.
                if(Time.time - startTimeIce>10){
                    effectMagicIce = false;
                }
            }else{
                isRun = true;
                isAttack = true;
            }
        }

        public void Hit(float getDamage, int getEffectMagic){
            interactionEffect(getEffectMagic);
            hp -= getDamage;
            if(hp <= 0){
                onDeath();
            }
        }

        public void interactionEffect(int getEffectMagic){
            // Ice only restarts its timer when not already iced, so repeated ice hits do not
            // extend the ten seconds.
            if(getEffectMagic == FWEffect.ice && effectMagicIce == false){
                effectMagicIce = true;
                startTimeIce = Time.time;
            }else if(getEffectMagic == FWEffect.unIce && effectMagicIce == true){
                effectMagicIce = false;
            }
        }

        public void changeFaceDirection(int getFaceDirection){
            faceDirection = getFaceDirection;
            // The sign of the x scale flips the sprite: with a base scale of 2, facing 1 gives -2
            // and facing -1 gives 2; the absolute value keeps repeated calls from flipping it
            // back.
            imgObj.localScale = new Vector3(-Mathf.Abs(imgObj.localScale.x) * faceDirection, imgObj.localScale.y, imgObj.localScale.z);
        }

        private void chageLayerCollider(int getLance){
            layerCollider = getLance;
            // Moves half a unit in the facing direction and snaps y to the lane: lane 1 gives y =
            // 1, lane 2 gives 1 + 3.531 = 4.531.
            thisTransform.position = new Vector3(thisTransform.position.x + faceDirection*0.5f, FEGameData.callAnimalStart + (layerCollider-1) * FEGameData.callAnimalStep, thisTransform.position.z);
        }

        private void onDeath(){
            BaseGame.GameObjectPoolManager.pool.AddGameObject(FEGameData.objData.objBlood, thisTransform.position, Quaternion.identity);
            Destroy();
        }

        private void Destroy(){
            // The image is detached first so it goes back to the pool as its own object rather
            // than as a child of the body.
            imgObj.parent = null;
            BaseGame.GameObjectPoolManager.pool.RemoveGameObject(gameObject);
            BaseGame.GameObjectPoolManager.pool.RemoveGameObject(imgObj.gameObject);
        }
    }
}
