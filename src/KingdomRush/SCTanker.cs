/*
 * Runs a warrior each frame. After the entity's state update, classCharacter 1 runs the tanker
 * routine and 2 runs the centaur routine; any other value gets only the state update. In both
 * routines AIState 1 means moving and AIState 2 means shooting at a fixed interval. The centaur
 * moves toward targetMove, which AddWarriorPlayer sets, and switches itself to shooting when it
 * arrives.
 */
using UnityEngine;

namespace KingdomRush
{
    public class SCTanker : FEWarrior
    {
        public void SetupGameObject(int getTeamID, int getType)
        {
            this.InitGameObject(getTeamID, getType);
        }

        void Update () 
        {
            this.characterEntity.updateState();
            switch(this.classCharacter)
            {
                case 1:
                    UpdateTanker();
                    break;

                case 2:
                    UpdateCentaur();
                    break;
            }
        }

        void UpdateTanker()
        {
            
            if(this.AIState == 1)
            {
                if(this.characterEntity.effectMagicIce)
                {
                    // Ice halves the speed: speed 2 facing -1 gives -1 instead of -2.
                    this.velocity.x = 0.5f * this.speed * this.characterEntity.faceDirection;
                }
                else
                {
                    this.velocity.x = 1 * this.speed * this.characterEntity.faceDirection;
                }
                this.UpdateMovement();
            }
            else if(this.AIState == 2)
            {
                this.UpdateShoot();
            }
        }

        void UpdateShoot()
        {
            if(Time.time - this.lastTimeShoot > this.intervaltimeShoot)
            {
                // The timer resets even when checkInteraction finds nothing, so the next check
                // waits a full interval.
                this.lastTimeShoot = Time.time;
                if(this.checkInteraction(this.lengthShoot))
                {
                    StartCoroutine(this.Shoot(this.typeShoot, 5, 30f, 10f,5f));
                }
            }
        }

        void UpdateCentaur()
        {
            if(this.AIState == 1)
            {
                // This moves with the velocity set on the last frame; the velocity set below takes
                // effect on the next frame.
                this.UpdateMovement();
                if(Mathf.Abs(this.thisTransform.position.x - this.targetMove.x) <0.1f)
                {
                    if(Mathf.Abs(this.thisTransform.position.y - this.targetMove.y) <0.1f)
                    {
                        // Once within 0.1 on both axes, the unit snaps exactly onto the target and
                        // starts shooting.
                        this.thisTransform.position = this.targetMove;
                        this.AIState = 2;
                        return ;
                    }
                }

                if(Mathf.Abs(this.thisTransform.position.x - this.targetMove.x) > 0.1f)
                {
                    this.velocity.x = 1 * this.speed * this.characterEntity.faceDirection;
                }
                else
                {
                    this.velocity.x = 0;
                }
                if(Mathf.Abs(this.thisTransform.position.y - this.targetMove.y) > 0.1f)
                {
                    // The y velocity is +speed whichever side of the target the unit is on.
                    this.velocity.y = 1 * this.speed;
                }
                else
                {
                    this.velocity.y = 0;
                }
                
            }
            else if(this.AIState == 2)
            {
                this.UpdateShoot();
            }
        }
    }
}
