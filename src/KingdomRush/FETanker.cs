/*
 * Ranged unit built on FEWarrior. Setup uses the shared initialisation, then moves team 1 straight
 * to the shooting state. Each frame refreshes the character's ice state and then runs either the
 * tanker or the centaur routine, chosen by the character class from the character table. Shooting
 * is rate-limited and only fires when a raycast finds an enemy in range.
 */
using UnityEngine;

namespace KingdomRush{
    public class FETanker : FEWarrior {
        public void SetupGameObject(int getTeamID, int getType){
            InitGameObject (getTeamID, getType);

            if (getTeamID == 1) {
                // InitGameObject leaves AIState at 1 (moving); team 1 starts in state 2 instead
                // and never advances.
                AIState=2;
            }
        }

        void Update(){
            characterEntity.updateState();

            switch(classCharacter){
            case 1:
                UpdateTanker();
                break;
            case 2:
                UpdateCentaur();
                break;
            }
        }

        private void UpdateShoot(){
            // With the default interval of 2, a shot is attempted at most every 2 seconds; the
            // timer resets even when no enemy is found.
            if (Time.time - lastTimeShoot > intervaltimeShoot) {
                lastTimeShoot = Time.time;
                if (checkInteraction (lengthShoot)) {
                    // The pattern comes from the character table; Shoot doubles or quadruples the
                    // speed of 10 passed here, depending on the pattern.
                    StartCoroutine (Shoot (typeShoot, 5, 30, 10, 5));
                }
            }
        }

        private void UpdateMovementLine(){
            if(characterEntity.effectMagicIce == true){
                // With speed 1.5 and facing -1 this gives -1.5, or -0.75 while iced.
                velocity.x = 0.5f * speed * characterEntity.faceDirection;
            }else{
                velocity.x = speed * characterEntity.faceDirection;
            }

            //update movement
            UpdateMovement();
        }

        private void UpdateTanker(){
            if (AIState == 1) {
                UpdateMovementLine();
            } else if (AIState == 2) {
                Debug.Log ("Tanker");
                UpdateShoot ();
            }
        }

        private void UpdateCentaur(){
            // Centaurs only act in state 2, so a centaur left in state 1 does nothing.
            if (AIState == 2) {
                Debug.Log ("Centaur");
                UpdateShoot ();
            }
        }

    }
}
